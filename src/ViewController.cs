/*
 * Runs a four-tab wizard that converts JFIF/JPEG images into other formats. On Tab1 files and
 * folders are collected into inputList, with folders tagged by a "_D" suffix. Next then starts a
 * background scan, FillDataforTab2, which builds the Node tree shown in Tab2's outline. Next on
 * Tab2 walks that tree with GetSelectedItems into inputListFin and inputListFinRoot. Next on Tab3
 * creates a timestamped destination and starts bkThreadTab4Next_DoWork, which converts each file
 * with ImageMagick or Aspose.Words and fills parallel result lists that UpdateExportStatus shows
 * in Tab4. The worker threads share state through fields, post UI work with
 * BeginInvokeOnMainThread, and poll StopFlag or Tab2StopFlag to stop between files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Timers;
using AppKit;
using Aspose.Words;
using Foundation;
using Aspose.Words.Saving;
using System.Threading;
using System.Text;
using ImageMagick;
using System.Diagnostics;

namespace HEICConverter
{
	[Register("ViewController")]
	public partial class ViewController : NSViewController
	{


		public delegate void RefreshNode();

		public delegate void UpdateTab4Status();

		public delegate void getDir(string dir, ref long Pid, Node nn);

		/// <summary>
		/// Holds the entries chosen on Tab1, one per file or folder; folder paths end in "_D" so
		/// FillDataforTab2 can tell them from files. Its order matches Tab1TableList row for row,
		/// which Tab1RemoveClick relies on when it removes both by the same index.
		/// </summary>
		public List<string> inputList = new List<string>();
		public List<string> inputListTab2 = new List<string>();
		/// <summary>
		/// Holds the full paths of the files left selected on Tab2, filled by GetSelectedItems. The
		/// export worker converts these in list order, and its indexes line up with
		/// FileConversionFlag and ExportedStatusList.
		/// </summary>
		public List<string> inputListFin = new List<string>();
		/// <summary>
		/// Parallel to inputListFin: for each selected file it holds the relative folder under
		/// which the export worker recreates it in the destination. FillDataforTab2 also adds
		/// single files to it, but NextButtonClick clears it before GetSelectedItems refills it.
		/// </summary>
		public List<string> inputListFinRoot = new List<string>();
		public List<int> TotFilesCountList = new List<int>();
		public List<int> TotFolderCountList = new List<int>();
		public List<int> TotExportedCountList = new List<int>();
		public List<int> TotEmailCountList = new List<int>();
		/// <summary>
		/// Holds one result per file for the export: "Yes", "No", or " " while the file is pending.
		/// It is indexed like inputListFin and shown in Tab4's second column. Inserts happen on the
		/// worker under the ExportedStatusList lock, because UpdateExportStatus reads it on the
		/// main thread under that same lock.
		/// </summary>
		public List<string> FileConversionFlag = new List<string>();
		public List<int> TotContactCountList = new List<int>();
		public List<int> TotCalendarCountList = new List<int>();
		public List<int> TotOtherCountList = new List<int>();
		/// <summary>
		/// Holds one status per file: "in progress" when the file starts, then "Failed", "Complete"
		/// or "aborted". The list object also serves as the lock that the worker and
		/// UpdateExportStatus share.
		/// </summary>
		public List<string> ExportedStatusList = new List<string>();
		public List<int> TotXMLFilesInOLMCountList = new List<int>();
		/// <summary>
		/// Holds every image path the last scan accepted; FillDataforTab2 returns 2 when this list
		/// ends up empty.
		/// </summary>
		public List<string> inputImageFilesList = new List<string>();
		public List<string> inputOLMFilesRootList = new List<string>();

		Tab1TableDataSource Tab1DataSourceObj;
		Tab2TableDataSource Tab2DataSourceObj;
		Tab4TableDataSource Tab4DataSourceObj;

		/// <summary>
		/// The folder that exports go into: the Tab3 destination plus a timestamp subfolder, or the
		/// bare destination when that subfolder can't be created.
		/// </summary>
		String strDestFilePath;
		String strDestFilePathForDisplay;
		/// <summary>
		/// Set by StopButtonClick on the main thread and checked by the export worker at the top of
		/// each file, so a stop takes effect only between files.
		/// </summary>
		bool StopFlag;
		double IntermediateProgress;
		/// <summary>
		/// Progress percent per file, 100 divided by the number of selected files. FileProgress is
		/// this times the number of files started, e.g. 4 files give 25 per file and 75 after the
		/// third.
		/// </summary>
		double ProgressValue;
		double FileProgress;
		/// <summary>
		/// Index into FileConversionFlag and ExportedStatusList for the file being exported; it
		/// advances once per file, whether the file succeeds or fails. iFileCountForDispaly counts
		/// the files started and sets how many rows UpdateExportStatus shows.
		/// </summary>
		int iFileCount;
		/// <summary>
		/// Output format number from 0 to 10, set by GetSelectedExportType from the popup title;
		/// the export worker picks its conversion branch from it.
		/// </summary>
		int iExportType;
		int iFileCountForDispaly;
		/// <summary>
		/// Edition value read from the config file's "PType:" entry. "1", which is also the answer
		/// when the file is missing, turns on the five-file limit and the watermarks. "2" and "3"
		/// hide the activation button.
		/// </summary>
		string strProductType;
		string strDestFilePathTab3;
		string strConfigBasePath;
		string CONFIGFILEPATH;
		string CONFIGFILENAMEWITHPATH;
		string strExpString;
		String strTempFolder;
		/// <summary>
		/// Root of the scanned tree, named "Root". It is created in ViewDidLoad, and each scan
		/// clears and refills it in place.
		/// </summary>
		protected Node nodeTree;
		/// <summary>
		/// Becomes 1 once the user confirms a stop on Tab2. The scan loop checks it for each input
		/// entry and each file, and BackButtonClick resets it to 0.
		/// </summary>
		int Tab2StopFlag;
		String Tab2StatusUpdateStr;
		int strTempFolderLen;
		int iTotFoldersCount;
		String Tab4FileStatusUpdateStr;
		String Tab4EmailStatusUpdateStr;
		String Tab4FilesCountStatusUpdateStr;
		String strSuperRoot;
		int iTotFilesConverted;
		/// <summary>
		/// Set in ViewWillDisappear. The next ViewWillAppear clears it and returns early, so the
		/// wizard state is not reset when the view reappears.
		/// </summary>
		bool downFlag;

		public ViewController(IntPtr handle) : base(handle)
		{
		}
		public override void AwakeFromNib()
		{
			base.AwakeFromNib();


			try
			{
				// The data source keeps the nodeTree reference it receives here. The delegate is
				// given that same data source object, so its node lookups and the outline's child
				// queries start from one root.
				Tab2DataSourceObj = new Tab2TableDataSource(nodeTree);
				Tab2Table.DataSource = Tab2DataSourceObj;
				Tab2Table.Delegate = new Tab2TableDelegate(Tab2DataSourceObj);
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.AwakeFromNib func");

			}


		}


		/// <summary>
		/// Returns the MD5 digest of the bytes as 32 uppercase hex characters, two per byte through
		/// "X2", so byte 10 becomes "0A". On any exception it logs and returns an empty string.
		/// </summary>
		public string GetMD5Hash(byte[] byteInput)
		{
			try
			{
				var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
				var result = md5.ComputeHash(byteInput);

				var sb = new System.Text.StringBuilder();
				for (int i = 0; i < result.Length; i++)
				{
					sb.Append(result[i].ToString("X2"));
				}
				string Output = sb.ToString();

				return Output;

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.GetMD5Hash func");
				return "";

			}



		}

		public override void ViewWillDisappear()
		{
			// If the window's close button reports On, the process is killed at once. Otherwise
			// downFlag is set so the next ViewWillAppear skips reinitialisation.
			if (View.Window.StandardWindowButton(NSWindowButton.CloseButton).State == NSCellStateValue.On)
			{
				System.Diagnostics.Process.GetCurrentProcess().Kill();
			}
			downFlag = true;
		}

		public void ReadEncodedLic()
		{
			try
			{
				// Base64-decodes the embedded string, reads the bytes as UTF-8 text, turns that
				// text back into bytes and loads them as the Aspose.Words license. Any failure is
				// swallowed without logging.
				String strLic = "ASPOSE_LICENSE_BASE64_PLACEHOLDER";
				var base64EncodedBytes = System.Convert.FromBase64String(strLic);
				String strLic1 = System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
				var stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(strLic1));
				License license = new License();
				license.SetLicense(stream);
			}
			catch
			{ }
		}

		public override void ViewWillAppear()
		{
			base.ViewWillAppear();

			try
			{
				// The license load runs on every appearance, before the downFlag early return.
				ReadEncodedLic();

				if (downFlag)
				{
					downFlag = false;
					return;
				}
				// CONFIGFILEPATH must be set before ReadEntryFromConfigFile runs, because that
				// method builds its path from it.
				strConfigBasePath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
				CONFIGFILEPATH = strConfigBasePath + "/" + Constants.PRODUCTNAMEDIR;

				CONFIGFILENAMEWITHPATH = CONFIGFILEPATH + "/" + Constants.CONFIGFILE;


				ProdNameLabelText1.StringValue = Constants.PRODUCTNAMEFORIMAGE1;
				ProdNameLabelText2.StringValue = Constants.PRODUCTNAMEFORIMAGE2;

				// A missing config file gives "1", which falls to the last branch below: the demo
				// title with activation offered.
				strProductType = ReadEntryFromConfigFile(Constants.CONFIGFILE, "PType:");

				// All three branches fill the same nine formats; they differ only in the window
				// title and in whether ActLic is shown.
				if (strProductType == "2")
				{
					ActLic.Enabled = false;
					ActLic.Hidden = true;
					SetWindowTitle(Constants.STANDARD_PRODUCTNAME);
					PopupExportType.RemoveAllItems();
					PopupExportType.AddItem("JPG");
					PopupExportType.AddItem("GIF");
					PopupExportType.AddItem("BMP");
					PopupExportType.AddItem("PNG");
					PopupExportType.AddItem("TIFF");
					PopupExportType.AddItem("PDF");
					PopupExportType.AddItem("DOC");
					PopupExportType.AddItem("DOCX");
					PopupExportType.AddItem("HTML");
				}
				else if (strProductType == "3")
				{
					ActLic.Enabled = false;
					ActLic.Hidden = true;
					SetWindowTitle(Constants.PRO_PRODUCTNAME);
					PopupExportType.RemoveAllItems();
					PopupExportType.AddItem("JPG");
					PopupExportType.AddItem("GIF");
					PopupExportType.AddItem("BMP");
					PopupExportType.AddItem("PNG");
					PopupExportType.AddItem("TIFF");
					PopupExportType.AddItem("PDF");
					PopupExportType.AddItem("DOC");
					PopupExportType.AddItem("DOCX");
					PopupExportType.AddItem("HTML");
				}
				else
				{
					ActLic.Enabled = true;
					ActLic.Hidden = false;
					SetWindowTitle(Constants.PRODUCTNAMEDEMO);
					PopupExportType.RemoveAllItems();
					PopupExportType.AddItem("JPG");
					PopupExportType.AddItem("GIF");
					PopupExportType.AddItem("BMP");
					PopupExportType.AddItem("PNG");
					PopupExportType.AddItem("TIFF");
					PopupExportType.AddItem("PDF");
					PopupExportType.AddItem("DOC");
					PopupExportType.AddItem("DOCX");
					PopupExportType.AddItem("HTML");
				}
				initFunc();


			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.ViewWillAppear func");

				// On any failure the activation button is left visible and enabled.
				ActLic.Enabled = true;
				ActLic.Hidden = false;



			}
		}

		/// <summary>
		/// Resets the wizard to Tab1, with new Tab1 and Tab4 data sources and default counters,
		/// paths and flags. Each risky step has its own try, so one failure doesn't stop the rest.
		/// The desktop becomes the default destination and temp folder.
		/// </summary>
		public void initFunc()
		{
			try
			{
				try
				{
					String folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

					// Creates the app's working folder on the desktop. The export worker's temp
					// folder and the SavingLog.txt opened after an export are inside it.
					folderPath = folderPath + "/TalsaTix/JFIFConverter";
					if (!Directory.Exists(folderPath))
					{
						Directory.CreateDirectory(folderPath);
					}

				}
				catch (Exception exception)
				{
					string strErr = $"{exception} exception caught";
					Log.WriteErrorLog(" " + strErr + " in VC.IF001");

				}

				try
				{
					Tab1DataSourceObj = new Tab1TableDataSource();

				}
				catch (Exception exception)
				{
					string strErr = $"{exception} exception caught";
					Log.WriteErrorLog(" " + strErr + " in VC.IF03");

				}

				//make sure first tab is selected
				try
				{
					var selectedControl = TabView.Item(0);
					TabView.Select(selectedControl);
				}
				catch (Exception exception)
				{
					string strErr = $"{exception} exception caught";
					Log.WriteErrorLog(" " + strErr + " in VC.IF04");

				}
				BackButton.Enabled = false;
				BackButton.Hidden = true;
				StopButton.Hidden = true;

				try
				{
					Tab4DataSourceObj = new Tab4TableDataSource();

				}
				catch (Exception exception)
				{
					string strErr = $"{exception} exception caught";
					Log.WriteErrorLog(" " + strErr + " in VC.IF07");

				}
				StopFlag = false;


				Tab2WaitCursor.Hidden = true;

				ProgressValue = 0;
				iFileCount = 0;
				iExportType = 0;
				iFileCountForDispaly = 0;

				IntermediateProgress = 0;

				DestPathField.StringValue = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

				strDestFilePathTab3 = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				strExpString = " ";

				Tab2StopFlag = 0;
				Tab2StatusUpdateStr = "";
				strTempFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				strTempFolderLen = strTempFolder.Length;
				iTotFoldersCount = 0;
				Tab4StatusText.StringValue = "";
				Tab4FileStatusUpdateStr = "";

				Tab4EmailStatusUpdateStr = "";

				Tab4FilesCountStatusUpdateStr = "";

				strDestFilePathForDisplay = "";
				strSuperRoot = "Root";

				downFlag = false;

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.IF08");

			}

		}


		public override void ViewDidLoad()
		{

			try
			{
				// Creates the root with "Root" as its Name, which GetSelectedItems tests for. The
				// 101 matches Pid in FillDataforTab2, the parent id given to top-level nodes.
				nodeTree = new Node("Root", "Root", " ", 101, 0, 0, 0);
				nodeTree.Parent = null;
				// Each scan sets the root back to State 2 as well.
				nodeTree.State = 2;
				base.ViewDidLoad();
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.ViewDidLoad func");


			}

		}


		public void SetWindowTitle(string strTitle)
		{
			try
			{
				View.Window.Title = strTitle;

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.SetWindowTitle func");

			}

		}

		public override NSObject RepresentedObject
		{
			get
			{
				return base.RepresentedObject;
			}
			set
			{
				base.RepresentedObject = value;

			}
		}


		/// <summary>
		/// to check the for duplicate entries while adding files in Tab1
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns>
		/// returns false if the fileName doen not exist in the file
		/// returns true if already the file has been scaned by user
		/// </returns>
		public bool FindFileInInputList(String fileName)
		{
			try
			{
				// Find returns null when no element equals fileName, so the result is true only
				// for an exact, case-sensitive match. Tab1 adds "_D" to folders before asking, so
				// a folder never matches a file with the same path.
				bool bFlag = true;

				if (inputList.Count == 0)
				{
					bFlag = false;
					return bFlag;
				}
				else
				{
					if (inputList.Find(x => x == fileName) == null)
					{

						bFlag = false;
					}

					return bFlag;
				}

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.FindFileInInputList func");
				return false;

			}
		}

		/// <summary>
		/// To check for duplicate found in the finallist
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public bool FindFileInInputListFin(String fileName)
		{
			try
			{
				// The same exact-match test as FindFileInInputList, run against inputListFin.
				bool bFlag = true;

				if (inputListFin.Count == 0)
				{
					bFlag = false;
					return bFlag;
				}
				else
				{
					if (inputListFin.Find(x => x == fileName) == null)
					{

						bFlag = false;
					}

					return bFlag;
				}

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.FindFileInInputListFin func");
				return false;

			}
		}


		public void ShowAlert()
		{
			new NSAlert()
			{
				AlertStyle = NSAlertStyle.Critical,
				Icon = NSImage.ImageNamed(NSImageName.Caution),
				MessageText = "Ctitical error in initializing page 2 data."
			}.RunModal();

		}
		public void ShowAlertNoValidInput()
		{
			new NSAlert()
			{
				AlertStyle = NSAlertStyle.Critical,
				Icon = NSImage.ImageNamed(NSImageName.Caution),
				MessageText = "No Image found.",
				InformativeText = "No valid jfif/jpg file found"
			}.RunModal();

		}
		private void bkThreadTab1Next_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs the scan off the main thread and reports the result on the main thread: 1 shows
			// the setup error alert, 2 shows the no-image alert, and 0 enables Next. Every path,
			// including the catch, stops the busy cursor and posts the final scan message. Next
			// stays disabled unless the scan returned 0.
			try
			{
				int iRVal = FillDataforTab2();

				if (iRVal == 1)
				{
					BeginInvokeOnMainThread(() =>
					{
						ShowAlert();
					});
					BeginInvokeOnMainThread(() =>
					{
						Tab2StopBusyCursor();
					});
					BeginInvokeOnMainThread(() =>
					{
						Tab2UIStatusUpdatePostScan();
					});

				}
				else if (iRVal == 2)
				{
					BeginInvokeOnMainThread(() =>
					{
						ShowAlertNoValidInput();
					});
					BeginInvokeOnMainThread(() =>
					{
						Tab2StopBusyCursor();
					});
					BeginInvokeOnMainThread(() =>
					{
						Tab2UIStatusUpdatePostScan();
					});
				}
				else
				{
					BeginInvokeOnMainThread(() =>
					{
						Tab2StopBusyCursor();
					});
					BeginInvokeOnMainThread(() =>
					{
						EnableNextButton();
					});
					BeginInvokeOnMainThread(() =>
					{
						Tab2UIStatusUpdatePostScan();
					});
				}

			}
			catch (Exception exception)
			{
				BeginInvokeOnMainThread(() =>
				{
					Tab2StopBusyCursor();
				});
				BeginInvokeOnMainThread(() =>
				{
					Tab2UIStatusUpdatePostScan();
				});
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.bkThreadTab1Next_DoWork func");


			}

		}

		public void EnableNextButton()
		{
			try
			{
				NextButton.Enabled = true;

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.EnableNextButton func");

			}
		}

		public int FillDataforTab2()
		{
			// Rebuilds nodeTree from inputList. It returns 0 when images were found, 2 when none
			// were, and 1 on error. An entry ending in "_D" is a folder: each nonempty file under
			// it whose path contains .jfif, .jpg or .jpeg becomes a leaf under folder nodes that
			// copy its relative path. Any other entry is a single file, added directly under the
			// root when its extension matches. Nodes are added on this worker thread, and
			// RefreshTab2 runs synchronously on the main thread after each file is added.
			try
			{
				nodeTree.NodeList.Clear();
				nodeTree.State = 2;
				inputImageFilesList.Clear();
				inputOLMFilesRootList.Clear();
				TotXMLFilesInOLMCountList.Clear();

				TotFolderCountList.Clear();
				inputListFinRoot.Clear();

				// RootParentID is the id given to the next node created; only folder nodes
				// increase it, and file nodes take its current value. Pid 101 is the root's id and
				// is the parent id of top-level nodes.
				long RootParentID = 102;
				long Pid = 101;
				long ParentNodeInDir2 = 0;

				foreach (var o in inputList)
				{
					// A stop request ends the scan before the next input entry.
					if (Tab2StopFlag == 1)
					{
						break;
					}
					// Create Dir Tree for the originally selected input	
					if (o.EndsWith("_D", StringComparison.Ordinal))
					{
						// Strips the two-character "_D" tag, so "/Users/a/Pics_D" becomes
						// "/Users/a/Pics".
						int iPos = o.Length;
						String strTemp = o.Remove(iPos - 2);

						// The enumeration is lazy and recursive. An error raised while it moves to
						// the next file happens outside the per-file try, so it reaches the outer
						// catch and the scan returns 1.
						IEnumerable<String> files = Directory.EnumerateFiles(strTemp, "*.*", SearchOption.AllDirectories);
						Node nChiled = new Node(strTemp, strTemp, " ", RootParentID, Pid, 1, 0);
						if (nChiled == null)
						{

							new NSAlert()
							{
								AlertStyle = NSAlertStyle.Critical,
								Icon = NSImage.ImageNamed(NSImageName.Caution),
								MessageText = "Memory allocation error during dir1 Tree creation."
							}.RunModal();
							Log.WriteErrorLog("FileInfo: " + strTemp + " Memory allocation error in VC.FillDataForTab2-1 func");
							return 1;
						}
						// The scanned folder's node hangs directly under the root.
						nChiled.Parent = nodeTree;
						nChiled.State = 2;
						nodeTree.NodeList.Add(nChiled);


						// Level1ParentID keeps this folder node's id, which becomes the parent id
						// for its first level of subfolder nodes.
						ParentNodeInDir2 = RootParentID;
						RootParentID++;
						long Level1ParentID = ParentNodeInDir2;
						Node nCurParent1 = nChiled;
						foreach (var strFileName in files)
						{
							try
							{


								Tab2StatusUpdateStr = strFileName;
								BeginInvokeOnMainThread(() =>
								{
									Tab2ScanInProgressStatusUpdate();
								});

								// A stop request is honoured per file as well, after the status
								// line is posted.
								if (Tab2StopFlag == 1)
								{
									break;
								}

								// The test looks for the extension anywhere in the path, ignoring
								// case, not only at the end: "/a/b.jpg.txt" passes, while
								// "/a/b.png" is skipped.
								int iIndex = strFileName.LastIndexOf(".jfif", StringComparison.CurrentCultureIgnoreCase);
								int iIndex1 = strFileName.LastIndexOf(".jpg", StringComparison.CurrentCultureIgnoreCase);
								int iIndex2 = strFileName.LastIndexOf(".jpeg", StringComparison.CurrentCultureIgnoreCase);

								if ((iIndex == -1) && (iIndex1 == -1) && (iIndex2 == -1))
								{
									continue;
								}

								FileInfo fi = new FileInfo(strFileName);
								// Empty files are skipped.
								if (fi.Length <= 0L)
								{
									continue;
								}


								Node nSearch = nCurParent1;
								int found = 0;

								// FindNode walks the existing child nodes along the file's
								// relative folders, starting at this folder node. rCode 1 means at
								// least the first folder already exists; nSearch is then the
								// deepest match and found is how many levels matched.
								int rCode = FindNode(ref nSearch, strTemp, strFileName, ref found);

								Node nCurParent = nCurParent1;

								String[] cA = null;
								// cA is the path below the scanned folder, split on "/", ending
								// with the file name. For root "/P" and file "/P/x/y/z.jpg" it is
								// ["x", "y", "z.jpg"]; a null result counts as an error.
								cA = getSubDirInfo(strTemp, strFileName);

								if (cA == null)
								{
									return 1;
								}

								// Only the folders below the matched depth are created. With "x"
								// already present, found is 1 and the loop adds "y" under it; with
								// both present nothing is added. The upper bound cA.Length - 1
								// leaves out the file name.
								if (rCode == 1)
								{
									ParentNodeInDir2 = Level1ParentID;
									nChiled = nSearch;
									nCurParent = nSearch;
									for (var i = found; i < cA.Length - 1; i++)
									{
										nCurParent = new Node(cA[i], cA[i], " ", RootParentID, ParentNodeInDir2, 1, 0);

										if (nCurParent == null)
										{
											new NSAlert()
											{
												AlertStyle = NSAlertStyle.Critical,
												Icon = NSImage.ImageNamed(NSImageName.Caution),
												MessageText = "Memory allocation error during dir2 Tree creation."
											}.RunModal();
											Log.WriteErrorLog("FileInfo1: " + strTemp + "FileInfo2: " + strFileName + " Memory allocation error in VC.FillDataForTab2-2 func");
											return 1;

										}
										nCurParent.State = 2;
										nCurParent.Parent = nChiled;
										nChiled.NodeList.Add(nCurParent);


										ParentNodeInDir2 = RootParentID;
										RootParentID++;

										nChiled = nCurParent;
									}
								}
								else
								{
									// Nothing matched, so the whole folder chain is built under
									// the scanned folder's node, stopping at the entry equal to
									// the file name. For a file directly inside the folder, cA is
									// just the name, and nCurParent stays the folder node.
									ParentNodeInDir2 = Level1ParentID;
									nChiled = nCurParent1;
									foreach (var s1 in cA)
									{
										if (s1 == fi.Name)
										{
											break;
										}

										nCurParent = new Node(s1, s1, " ", RootParentID, ParentNodeInDir2, 1, 0);
										if (nCurParent == null)
										{

											new NSAlert()
											{
												AlertStyle = NSAlertStyle.Critical,
												Icon = NSImage.ImageNamed(NSImageName.Caution),
												MessageText = "Memory allocation error during dir3 Tree creation."
											}.RunModal();
											Log.WriteErrorLog("FileInfo1: " + strTemp + "FileInfo2: " + strFileName + " Memory allocation error in VC.FillDataForTab2-3 func");
											return 1;

										}
										nCurParent.State = 2;
										nCurParent.Parent = nChiled;
										nChiled.NodeList.Add(nCurParent);


										ParentNodeInDir2 = RootParentID;
										RootParentID++;

										nChiled = nCurParent;
									}
								}

								// Create Tree for the actual selected input file with name and path
								iTotFoldersCount = 1;
								string strTemp1;
								String mainFolder1;
								int iPos1;
								strTemp1 = "";
								mainFolder1 = "";

								// mainFolder1 becomes the last component of the scanned folder and
								// allows one trailing slash: "/Users/a/Pics/" and "/Users/a/Pics"
								// both give "Pics".
								String strTemp2 = strTemp;
								iPos1 = strTemp.LastIndexOf("/", StringComparison.CurrentCulture);
								if (iPos1 == strTemp.Length - 1)
								{
									strTemp2 = strTemp.Remove(iPos1);
									iPos1 = strTemp2.LastIndexOf("/", StringComparison.CurrentCulture);
								}
								if (iPos1 != -1)
								{
									mainFolder1 = strTemp2.Substring(iPos1 + 1);
								}

								// strTemp1 becomes the file's folder from the last occurrence of
								// mainFolder1 onward, so "/Users/a/Pics/x/y/z.jpg" gives
								// "Pics/x/y". It is passed to the leaf node together with the bare
								// name and the full path.
								iPos1 = strFileName.LastIndexOf("/", StringComparison.CurrentCulture);
								if (iPos1 != -1)
								{
									strTemp1 = strFileName.Substring(0, iPos1);
									iPos1 = strTemp1.LastIndexOf(mainFolder1, StringComparison.CurrentCulture);
									strTemp1 = strTemp1.Substring(iPos1);
								}
								Node nChiled2 = new Node(new FileInfo(strFileName).Name, strFileName, strTemp1, RootParentID, ParentNodeInDir2, 2, 0);
								if (nChiled2 == null)
								{
									new NSAlert()
									{
										AlertStyle = NSAlertStyle.Critical,
										Icon = NSImage.ImageNamed(NSImageName.Caution),
										MessageText = "Memory allocation error during dir4 Tree creation."
									}.RunModal();
									Log.WriteErrorLog(" Memory allocation error in VC.FillDataForTab2-4 func");
									return 1;

								}

								// Only accepted images enter inputImageFilesList, which decides
								// between result 0 and result 2.
								inputImageFilesList.Add(strFileName);
								nChiled2.State = 2;
								nChiled2.Parent = nCurParent;
								nCurParent.NodeList.Add(nChiled2);

								// InvokeOnMainThread blocks this worker until the outline has been
								// reloaded and expanded, once for every file added.
								InvokeOnMainThread(() =>
								{
									RefreshTab2();
								});

							}
							catch (Exception exception)
							{
								// A failure on one file is logged, and the scan goes on with the
								// next file.
								string strErr = $"{exception} exception caught";

								Log.WriteErrorLog(" " + strErr + " in VC.FillDataforTab2-8 func");

							}

						}

					}

					// Create Tree with only selected input files
					else
					{
						Tab2StatusUpdateStr = o;
						BeginInvokeOnMainThread(() =>
						{
							Tab2ScanInProgressStatusUpdate();
						});

						FileInfo f2 = new FileInfo(o);
						// Single files must end with the extension (case-insensitive), unlike the
						// substring test used in the folder scan.
						if ((f2.Extension.ToLower() == ".jfif" || f2.Extension.ToLower() == ".jpg" || f2.Extension.ToLower() == ".jpeg"))
						{
							if (f2.Length > 0L)
							{
								iTotFoldersCount = 1;
								string strTemp;
								int iPos;
								strTemp = "";
								// strTemp is only the parent folder's name: "/Users/a/Pics/z.jpg"
								// gives "Pics".
								iPos = o.LastIndexOf("/", StringComparison.CurrentCulture);
								if (iPos != -1)
								{
									strTemp = o.Substring(0, iPos);
									iPos = strTemp.LastIndexOf("/", StringComparison.CurrentCulture);
									if (iPos != -1)
									{
										strTemp = strTemp.Substring(iPos + 1);
									}

								}

								// The full path is also used as the displayed name, so the outline
								// shows the whole path for single files, directly under the root.
								Node nChiled1 = new Node(o, o, strTemp, RootParentID, Pid, 2, 0);
								if (nChiled1 == null)
								{
									new NSAlert()
									{
										AlertStyle = NSAlertStyle.Critical,
										Icon = NSImage.ImageNamed(NSImageName.Caution),
										MessageText = "Memory allocation error during files Tree creation."
									}.RunModal();
									Log.WriteErrorLog(" Memory allocation error in VC.FillDataForTab2-5 func");
									return 1;

								}


								nChiled1.State = 2;
								nChiled1.Parent = nodeTree;
								nodeTree.NodeList.Add(nChiled1);


								TotFolderCountList.Add(iTotFoldersCount);
								inputImageFilesList.Add(o);
								inputListFinRoot.Add(o);

								InvokeOnMainThread(() =>
								{
									RefreshTab2();
								});

							}
						}
					}

				}

				// A stopped scan still returns 0 if any image was accepted before the stop.
				if (inputImageFilesList.Count == 0)
				{
					return 2;
				}
				else
				{
					return 0;
				}

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.FillDataforTab2-6 func");
				return 1;
			}

		}

		public string[] getSubDirInfo(string root, string file)
		{
			try
			{
				// Drops root and the "/" after it from the front of file, then splits the rest on
				// "/". If file is not at least one character longer than root, Remove throws and
				// null is returned, which FillDataforTab2 treats as an error.
				int rootSize = root.Length;
				string del = file.Remove(0, rootSize + 1);
				string[] computedString = del.Split('/');
				return computedString;

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.getSubDirInfo func");
				return null;

			}
		}

		public void Tab2UIStatusUpdatePostScan()
		{
			try
			{
				// The final message depends on whether the scan was stopped. The Tab2 stop button
				// stays disabled until BackButtonClick enables it again.
				if (Tab2StopFlag == 1)
				{
					Tab2WaitMessage2.StringValue = "File(s) scanning is aborted";
				}
				else
				{
					Tab2WaitMessage2.StringValue = "File(s) scanning is complete";
				}

				Tab2StopButton.Enabled = false;
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.Tab2UIStatusUpdatePostScan func");

			}
		}

		public void Tab2ScanInProgressStatusUpdate()
		{
			try
			{
				Tab2WaitMessage.StringValue = Tab2StatusUpdateStr;
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.Tab2ScanInProgressStatusUpdate func");
			}
		}

		public void Tab4EmailStatusUpdate()
		{
			try
			{
				string UpdateStr1 = "Mail : ";

				UpdateStr1 = UpdateStr1 + Tab4EmailStatusUpdateStr;
				Tab4StatusText3.StringValue = UpdateStr1;
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.Tab2ScanInProgressStatusUpdate func");
			}
		}

		public void Tab4ItemStatusUpdate()
		{
		}

		public void Tab4FileStatusUpdate()
		{
			// Copies the two strings prepared by the worker into the Tab4 labels. It touches
			// controls, so workers call it only through BeginInvokeOnMainThread.
			try
			{
				Tab4FileCountStatusText.StringValue = Tab4FilesCountStatusUpdateStr;
				Tab4StatusText.StringValue = Tab4FileStatusUpdateStr;
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.Tab2ScanInProgressStatusUpdate func");
			}
		}

		#region Tab 2 Functions----------------------------------------
		public void RefreshTab2()
		{
			try
			{
				// Reloads the outline and expands the root and each of its direct children; deeper
				// levels are not expanded here.
				Tab2OutlineView.ReloadData();

				Tab2OutlineView.ExpandItem(nodeTree);
				if (nodeTree.HasChildren)
				{
					foreach (Node n in nodeTree.leaf)
					{
						Tab2OutlineView.ExpandItem(n);
					}
				}
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.RefreshTab2 func");
			}
		}


		public void ShowAllNodes(Node node)
		{
			try
			{
				if (node.HasChildren && node.Parent != null)
				{
					foreach (Node n in node.leaf)
					{
						ShowAllNodes(n);
					}
				}

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.ShowAllNodes func");
			}
		}
		public int FindNode(ref Node node, String root, String folder, ref int foundLevel)
		{
			try
			{
				// Splits the path of folder below root into parts and follows them from node one
				// child at a time through searchFolder, skipping the last part, the file name.
				// foundLevel counts matched levels, and the walk stops at the first missing one.
				// With root "/P", file "/P/x/y/z.jpg" and only "x" in the tree, it returns 1 with
				// node at "x" and foundLevel 1. When nothing matches it returns 0, and node has
				// been set to null by the failed search.
				int rootSize = root.Length;
				String del = folder.Remove(0, rootSize + 1);
				String[] directories = del.Split('/');
				int size = directories.Length;
				int found = 0;
				int i = 0;
				foundLevel = 0;
				Node nBackup = null;
				while (i < size - 1)
				{
					found = 0;
					node = searchFolder(node, directories[i], ref found);
					if (node == null)
					{
						found = 0;
						break;
					}
					nBackup = node;
					foundLevel = foundLevel + 1;

					i++;
				}

				if (foundLevel > 0)
				{
					node = nBackup;
					return 1;
				}
				return 0;

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.FindNode func");
				return 0;

			}

		}

		public Node searchFolder(Node node, String folder, ref int found)
		{
			try
			{
				// Returns the first direct child whose Name equals folder exactly and sets found
				// to 1. It returns null when node is null, has no children, or no child matches.
				if (node == null)
				{
					return null;
				}

				if (node.HasChildren)
				{
					foreach (Node n in node.leaf)
					{
						if (n.Name == folder)
						{
							found = 1;
							return n;
						}

					}
				}
				return null;

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.searchFolder func");
				return null;

			}

		}


		/// <summary>
		/// Recursive method to return the selected items in TreeView for getting
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		public void GetSelectedItems(Node node)
		{
			try
			{
				// Walks the tree depth-first and adds each node whose itemFlag is 2 and whose
				// State is 2 to inputListFin, with its RootName added to inputListFinRoot. A
				// non-root node with children in State 1 is skipped along with its whole subtree.
				// The root ends the walk when it is in State 1, or in State 2 with no children.
				// Leaves are checked and never recursed into.
				if (node.Name == "Root")
				{
					if (node.State == 1)
					{
						return;
					}
					if (node.State == 2 && !node.HasChildren)
					{
						return;
					}
				}
				else if (node.HasChildren)
				{
					if (node.State == 1)
					{
						return;
					}
					if (node.State == 2 && node.itemFlag == 2)
					{
						inputListFin.Add(node.FullName);
						inputListFinRoot.Add(node.RootName);
					}
				}
				else
				{
					if (node.State == 2 && node.itemFlag == 2)
					{
						inputListFin.Add(node.FullName);
						inputListFinRoot.Add(node.RootName);
					}
					return;
				}
				foreach (Node n in node.leaf)
				{
					GetSelectedItems(n);

				}

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.GetSelectedItems func");
			}
		}


		public string getDestDir(string strPath)
		{
			// Collects the trailing run of parent folders whose names end in ".mbox", outermost
			// first, each followed by "/". For "/m/A.mbox/B.mbox/f.txt" it returns
			// "A.mbox/B.mbox/". With no such parent it returns an empty string.
			FileInfo fi = new FileInfo(strPath);
			string strFullName = fi.DirectoryName;

			string strTemp = "";
			while (true)
			{
				int pos1 = strFullName.LastIndexOf('/');
				string strFin = strFullName.Substring(pos1 + 1);
				if (!strFin.EndsWith(".mbox", StringComparison.Ordinal))
					break;
				strTemp = strFin + "/" + strTemp;
				strFullName = strFullName.Remove(pos1, strFin.Length + 1);
			}
			return strTemp;

		}

		#endregion Tab 2 Functions

		#region General Functions-------------------------------
		/// <summary>
		/// To Hide X button
		/// </summary>
		public void HideXButton()
		{
			// Called while an export runs; OnExportComplete and OnExportCompleteInCaseOfError show
			// the button again.
			View.Window.StandardWindowButton(NSWindowButton.CloseButton).Hidden = true;
		}
		/// <summary>
		/// To logically show X button on the window
		/// </summary>
		public void ShowXButton()
		{
			View.Window.StandardWindowButton(NSWindowButton.CloseButton).Hidden = false;
		}

		/// <summary>
		/// To update the export status in Tab 5 in Listview
		/// </summary>
		public void UpdateExportStatus()
		{
			try
			{
				// Rebuilds the Tab4 table from scratch, with one row per started file up to
				// iFileCountForDispaly. Each row pairs inputListFin, FileConversionFlag and
				// ExportedStatusList at the same index, and an index that any of the three lists
				// hasn't reached yet is skipped. This runs on the main thread while the worker
				// keeps inserting, so the reads happen under the ExportedStatusList lock.
				Tab4DataSourceObj.Tab4TableList.Clear();
				lock (ExportedStatusList)
				{
					for (int Ctr = 0; Ctr < iFileCountForDispaly; Ctr++)
					{
						if ((inputListFin.Count >= (Ctr + 1)) && (FileConversionFlag.Count >= (Ctr + 1)) && (ExportedStatusList.Count >= (Ctr + 1)))
						{
							inputImageFilesList[Ctr].Remove(0, 1);

							Tab4DataSourceObj.Tab4TableList.Add(new Tab4Table(inputListFin[Ctr], FileConversionFlag[Ctr], ExportedStatusList[Ctr]));
						}
					}
				}

				// The data source is set again and a new delegate is attached on every refresh
				// before the reload.
				this.Tab4Table.DataSource = Tab4DataSourceObj;
				this.Tab4Table.Delegate = new Tab4TableDelegate(Tab4DataSourceObj);
				this.Tab4Table.ReloadData();

				// Scrolls to the last started file's row and shows iFileCount as a number.
				this.Tab4Table.ScrollRowToVisible(iFileCountForDispaly - 1);
				Tab4FileCount.DoubleValue = iFileCount;
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in UpdateExportStatus func");

			}


		}

		/// <summary>
		/// To Update main Progress Bar
		/// </summary>
		public void UpdateProgressBar()
		{
			try
			{
				// FileProgress is written by the worker after each file; the worker posts this
				// call right after writing it.
				Tab4ProgressBar.DoubleValue = FileProgress;

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in UpdateProgressBar func");

			}
		}

		/// <summary>
		/// To Update Intermediate Progress Bar
		/// </summary>
		public void UpdateIntermediateProgressBar()
		{
			try
			{
				Tab4ProgressBar.DoubleValue = IntermediateProgress;

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in UpdateIntermediateProgressBar func");

			}
		}

		public void UpdateIntermediateProgressBarLevel2()
		{
		}


		/// <summary>
		/// To show exception raised in Thread
		/// </summary>
		public void OnExceptionRaisedInThread()
		{
			// Shows strExpString, which the export worker overwrites with the text of each
			// exception it catches.
			new NSAlert()
			{
				AlertStyle = NSAlertStyle.Critical,
				Icon = NSImage.ImageNamed(NSImageName.Caution),
				MessageText = strExpString
			}.RunModal();
		}

		/// <summary>
		/// To show Export compeletion in Thread can cause error
		/// </summary>
		public void OnExportComplete()
		{
			// Runs on the main thread after the worker loop ends. It shows the close button again,
			// enables Back, renames Stop to "Show Report" and fills the bar to 100. The first
			// alert's wording depends on StopFlag, and the trial edition ("1") gets an extra
			// notice after it. Choosing Ok opens SavingLog.txt from the working folder. Finally
			// the export folder is passed to Process.Start.
			try
			{
				ShowXButton();

				BackButton.Enabled = true;
				StopButton.Title = "Show Report";
				Tab4ProgressBar.DoubleValue = 100;
				NSAlert alert;

				if (StopFlag)
				{
					alert = new NSAlert()
					{

						AlertStyle = NSAlertStyle.Informational,
						InformativeText = "JFIF/JPG file conversion aborted. Please check destination folder " + strDestFilePath,
						Icon = NSImage.ImageNamed(NSImageName.Caution),
						MessageText = "Conversion Aborted"
					};
				}
				else
				{
					alert = new NSAlert()
					{
						AlertStyle = NSAlertStyle.Informational,
						InformativeText = "JFIF/JPG file conversion completed successfully. Please check destination folder " + strDestFilePath,
						Icon = NSImage.ImageNamed(NSImageName.StatusAvailable),
						MessageText = "Conversion Complete"
					};
				}

				alert.AddButton("Ok");
				alert.AddButton("Cancel");

				var a1 = alert.RunModal();
				if (strProductType == "1")
				{
					new NSAlert()
					{
						AlertStyle = NSAlertStyle.Informational,
						InformativeText = "This will convert first 5 images in trial edition. Converted images will contain watermark text. Purchase licensed edition for converting all data without watermark.",
						Icon = NSImage.ImageNamed(NSImageName.StatusAvailable),
						MessageText = "Trial version"
					}.RunModal();
				}

				// 1000 is the response of the first button added, "Ok".
				if (a1 == 1000)
				{
					string strDestFilePath1 = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
					strDestFilePath1 = strDestFilePath1 + "/TalsaTix/JFIFConverter/SavingLog.txt";

					try
					{
						System.Diagnostics.Process.Start(strDestFilePath1);
					}
					catch (Exception exception)
					{
						string strErr = $"{exception} exception caught";
						Log.WriteErrorLog(" " + strErr + " in OEC01");

					}

				}

				System.Diagnostics.Process.Start(strDestFilePathForDisplay);

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in OEC02");

			}

		}
		/// <summary>
		/// To show Export compeletion in case of error in Thread
		/// </summary>
		public void OnExportCompleteInCaseOfError()
		{
			// The same ending as OnExportComplete for a worker failure outside the per-file
			// handling, with a single "Aborted" message. It also runs "open" on the chosen
			// destination, strDestFilePathTab3.
			try
			{
				ShowXButton();

				BackButton.Enabled = true;
				StopButton.Title = "Show Report";
				Tab4ProgressBar.DoubleValue = 100;

				NSAlert alert = new NSAlert()
				{

					AlertStyle = NSAlertStyle.Informational,
					InformativeText = "JFIF/JPG file conversion is not complete due to some error. Please check destination folder " + strDestFilePath,
					Icon = NSImage.ImageNamed(NSImageName.Caution),
					MessageText = "Aborted"
				};


				alert.AddButton("Ok");
				alert.AddButton("Cancel");
				var a1 = alert.RunModal();

				if (strProductType == "1")
				{
					new NSAlert()
					{
						AlertStyle = NSAlertStyle.Informational,
						InformativeText = "This will convert first 5 images in trial edition. Converted images will contain watermark text. Purchase licensed edition for converting all data without watermark.",
						Icon = NSImage.ImageNamed(NSImageName.StatusAvailable),
						MessageText = "Trial version"
					}.RunModal();
				}

				if (a1 == 1000)
				{
					string strDestFilePath1 = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
					strDestFilePath1 = strDestFilePath1 + "/TalsaTix/JFIFConverter/SavingLog.txt";

					try
					{
						System.Diagnostics.Process.Start(strDestFilePath1);
					}
					catch (Exception exception)
					{
						string strErr = $"{exception} exception caught";
						Log.WriteErrorLog(" " + strErr + " OECICOE01");

					}

				}

				System.Diagnostics.Process.Start(strDestFilePathForDisplay);
				System.Diagnostics.Process.Start("open", strDestFilePathTab3);

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in OECICOE02");

			}

		}
		/// <summary>
		/// To get user selected export exportType
		/// </summary>
		public void GetSelectedExportType()
		{
			// Maps the selected popup title to iExportType with the same numbers
			// GetExportTypeString maps back. A title not listed leaves iExportType unchanged.
			// ViewWillAppear puts neither XLS nor PSD in the popup.
			string selectedUserExportType = PopupExportType.SelectedItem.Title;
			switch (selectedUserExportType)
			{
				case "JPG":
					iExportType = 0;
					break;
				case "GIF":
					iExportType = 1;
					break;
				case "BMP":
					iExportType = 2;
					break;
				case "PNG":
					iExportType = 3;
					break;
				case "TIFF":
					iExportType = 4;
					break;
				case "PDF":
					iExportType = 5;
					break;
				case "DOC":
					iExportType = 6;
					break;
				case "DOCX":
					iExportType = 7;
					break;
				case "XLS":
					iExportType = 8;
					break;
				case "HTML":
					iExportType = 9;
					break;
				case "PSD":
					iExportType = 10;
					break;
			}
		}

		/// <summary>
		/// To Get Export type as string.
		/// </summary>
		/// <param name="ExportType"></param>
		/// <returns></returns>
		public string GetExportTypeString(int ExportType)
		{
			// The reverse of GetSelectedExportType; the worker uses the result, lowercased, as the
			// output extension. An unknown number gives a single space.
			string strReturn = " ";

			switch (ExportType)
			{
				case 0:
					strReturn = "JPG";
					break;
				case 1:
					strReturn = "GIF";
					break;
				case 2:
					strReturn = "BMP";
					break;
				case 3:
					strReturn = "PNG";
					break;
				case 4:
					strReturn = "TIFF";
					break;
				case 5:
					strReturn = "PDF";
					break;
				case 6:
					strReturn = "DOC";
					break;
				case 7:
					strReturn = "DOCX";
					break;
				case 8:
					strReturn = "XLS";
					break;
				case 9:
					strReturn = "HTML";
					break;
				case 10:
					strReturn = "PSD";
					break;
			}
			return strReturn;
		}



		/// <summary>
		/// To Show busy cursor
		/// </summary>
		public void Tab2ShowBusyCursor()
		{
			Tab2WaitCursor.Hidden = false;
			Tab2WaitCursor.StartAnimation(this);
		}
		/// <summary>
		/// To stop busy cursor
		/// </summary>
		public void Tab2StopBusyCursor()
		{
			Tab2WaitCursor.StopAnimation(this);
		}

		/// <summary>
		/// To show first progress cursor
		/// </summary>
		public void ShowFirstProgressBar()
		{
			FirstProgressBar.Hidden = false;
			FirstProgressBar.StartAnimation(this);

		}
		/// <summary>
		/// To Hide first progress curor
		/// </summary>
		public void HideFirstProgressBar()
		{
			FirstProgressBar.StopAnimation(this);
			FirstProgressBar.Hidden = true;

		}


		/// <summary>
		/// To each variables for Thread run
		/// </summary>
		public void ThreadInitializaion()
		{
			try
			{
				// Resets the export counters and result lists at the start of each run, on the
				// worker thread, and posts a refresh that clears the Tab4 file labels.
				// FileConversionFlag and ExportedStatusList must start empty, because the worker
				// inserts into them at positions 0, 1, 2 and onward as each file begins.
				iFileCount = 0;
				iFileCountForDispaly = 0;
				TotFilesCountList.Clear();
				FileConversionFlag.Clear();
				TotContactCountList.Clear();
				TotCalendarCountList.Clear();
				TotOtherCountList.Clear();
				TotExportedCountList.Clear();
				ExportedStatusList.Clear();
				Tab4FilesCountStatusUpdateStr = "";
				Tab4FileStatusUpdateStr = "";
				BeginInvokeOnMainThread(() =>
				{
					Tab4FileStatusUpdate();
				});


			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.TI01");

			}
		}

		/// <summary>
		/// To Enable back button in last tab
		/// </summary>
		public void EnableTab4BackButton()
		{
			BackButton.Enabled = true;
			StopButton.Enabled = false;
		}

		public void MboxErrorAlert()
		{
			try
			{
				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Warning,
					Icon = NSImage.ImageNamed(NSImageName.Caution),
					MessageText = "Error in creating mbox file."
				}.RunModal();

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.MEA01");

			}

		}

		public string[] getSubDirInfo(string dir)
		{
			try
			{
				// Splits a path on "/"; an absolute path gives an empty first element, so "/a/b"
				// becomes ["", "a", "b"].
				string del = dir;
				string[] computedString = del.Split('/');
				return computedString;

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.GSDI01");
				return null;

			}
		}

		/// <summary>
		/// To quote a value as a single command line argument
		/// </summary>
		private static string QuoteArgument(string value)
		{
			// Wraps the value in single quotes and rewrites each quote inside it as '\'' (close
			// the quote, add an escaped quote, reopen), so it's becomes 'it'\''s'. A null value is
			// treated as empty and gives ''.
			return "'" + (value ?? "").Replace("'", "'\\''") + "'";
		}
		#endregion General Functions

		#region Export functions-------------
		/// <summary>
		/// to show Export Complete at end
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eArgs"></param>
		private void bkThreadTab4Next_DoWork(object sender, DoWorkEventArgs eArgs)
		{
			// The export worker started by NextButtonClick on Tab3. It writes a run header to the
			// log, then converts each path in inputListFin, in order, into
			// strDestFilePath/<relative folder>/<name>.<ext>. Below an OS major version of 18 it
			// runs an external convert process, and from 18 up it uses Magick.NET in process. For
			// each file it records results in the two status lists and posts table and progress
			// updates; after the loop it posts OnExportComplete. The trial edition stops after
			// five successful files and adds a watermark.
			try
			{
				Log.WriteLog("\n\n");
				Log.WriteLog("----------------------------------------------");
				Log.WriteLog("Start Date & Time : " + DateTime.Now);
				Log.WriteLog("----------------------------------------------");
				Log.WriteLog("\n");

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.Thread01");
			}

			try
			{

				// The extension comes from the same number the branches below test, so the output
				// suffix and the chosen branch always agree.
				String strExType = GetExportTypeString(iExportType);

				string strSaveExension = strExType;

				Log.WriteLog("Saving Type : " + strExType);
				Log.WriteLog("\n");
				// initialization

				ThreadInitializaion();

				try
				{


					// kk indexes inputListFinRoot for the current file. Every path that finishes a
					// file advances both kk and iFileCount by one, so both stay equal to the
					// file's position in inputListFin.
					int kk = 0;

					// Nothing to export: the method returns before the loop, and no completion
					// handler is posted.
					if (inputListFin.Count <= 0)
					{
						return;
					}

					// Percent per file: with 8 files each one adds 12.5.
					ProgressValue = 100.0 / inputListFin.Count;

					iTotFilesConverted = 0;
					//get destination path
					string temp1 = strDestFilePath;

					// The OS major version as reported by Environment.OSVersion. Each format
					// branch tests it against 18 to choose between the external convert process
					// and Magick.NET.
					int macOScode = Environment.OSVersion.Version.Major;
					foreach (var o in inputListFin)
					{
						try
						{
							if (StopFlag)
								break;

							// Trial edition: the loop ends once five files have converted; files
							// that fail don't count toward the five.
							if (strProductType == "1")
							{
								if (iTotFilesConverted >= 5)
								{
									break;
								}
							}

							string tempOut = o;

							// strDestFilePath is reset on each pass to the value captured before
							// the loop.
							strDestFilePath = temp1;
							iFileCountForDispaly = iFileCountForDispaly + 1;
							lock (ExportedStatusList)
							{
								// Inserting at iFileCount appends, because the list was cleared at
								// the start and grows by one per file.
								ExportedStatusList.Insert(iFileCount, "in progress");
							}

							//  update UI
							Tab4FilesCountStatusUpdateStr = iFileCountForDispaly.ToString();
							Tab4FilesCountStatusUpdateStr = Tab4FilesCountStatusUpdateStr + "/";
							Tab4FilesCountStatusUpdateStr = Tab4FilesCountStatusUpdateStr + inputListFin.Count.ToString();
							Tab4FileStatusUpdateStr = tempOut;

							BeginInvokeOnMainThread(() =>
							{
								Tab4FileStatusUpdate();
							});


							FileInfo fileInfoForeFileName = new FileInfo(tempOut);
							string aFileName1 = fileInfoForeFileName.Name;
							string extension1 = fileInfoForeFileName.Extension;
							// fileNameNoExtension drops only the last extension: "a.b.jpg" gives
							// "a.b", and a name with no dot is kept whole.
							string fileNameNoExtension = aFileName1.Remove(aFileName1.Length - extension1.Length, extension1.Length);
							string outputFilePath = "";
							string SubDirPath = "";

							SubDirPath = strDestFilePath;

							// Recreates the file's relative folder under the run folder; for the
							// entry "Pics/x" the output goes into strDestFilePath + "/Pics/x".
							SubDirPath = SubDirPath + "/" + inputListFinRoot[kk];
							try
							{
								// CreateDirectory also creates any missing parents and does
								// nothing when the folder already exists.
								System.IO.Directory.CreateDirectory(SubDirPath);
							}
							catch (Exception exception)
							{
								strExpString = $"{exception} exception caught";
								Log.WriteErrorLog(" " + strExpString + " in VC.Thread02");

							}
							// If the folder still doesn't exist, the file is recorded as "No" and
							// the loop moves on with both indexes advanced.
							if (!Directory.Exists(SubDirPath))
							{
								lock (ExportedStatusList)
								{
									FileConversionFlag.Insert(kk, "No");
								}
								iFileCount += 1;
								kk++;
								continue;
							}
							try
							{
								// Picks a free output name by counting up: if "a.png" exists it
								// tries "a_1.png", then "a_2.png", and so on.
								outputFilePath = SubDirPath + "/" + fileNameNoExtension + "." + strSaveExension.ToLower();
								int Counter = 1;
								while (File.Exists(outputFilePath))
								{
									outputFilePath = SubDirPath + "/" + fileNameNoExtension + "_" + Counter.ToString() + "." + strSaveExension.ToLower();
									Counter = Counter + 1;
								}
							}
							catch (Exception exception)
							{
								strExpString = $"{exception} exception caught";
								Log.WriteErrorLog(" " + strExpString + " in VC.Thread03");
							}

							try
							{
								// Posts a table refresh so the "in progress" row shows before the
								// conversion starts.
								BeginInvokeOnMainThread(() =>
								{
									UpdateExportStatus();
								});
								lock (ExportedStatusList)
								{
									// The file's result starts as " "; the branch below replaces
									// it with "Yes" or "No".
									FileConversionFlag.Insert(kk, " ");
								}
								// Every format branch follows one pattern. Below 18, the source is
								// copied into the temp folder, convert is run on the copy to write
								// a fixed-name file on the desktop, that file is moved to
								// outputFilePath, and the temp folder is deleted. From 18,
								// Magick.NET reads the source and writes outputFilePath in the
								// target format. Any failure records "No" and "Failed", advances
								// kk and iFileCount, and continues with the next file.
								if (iExportType == 0)
								{
									string tempFolder2 = "";
									try
									{
										if (macOScode < 18)
										{
											ProcessStartInfo startInfo = new ProcessStartInfo();
											startInfo.CreateNoWindow = false;
											startInfo.UseShellExecute = false;
											startInfo.FileName = "/usr/local/Cellar/imagemagick/7.0.9-2/bin/convert";
											startInfo.WindowStyle = ProcessWindowStyle.Normal;
											tempFolder2 = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											tempFolder2 = tempFolder2 + "/TalsaTix/JFIFConverter/temp";
											try
											{
												Directory.CreateDirectory(tempFolder2);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread0301");

											}
											var fileInfo = new FileInfo(tempOut);

											// The temp copy keeps only the file name; copying with
											// overwrite set to true replaces any copy left over
											// from an earlier file.
											string tempCopyPath = tempFolder2 + "/" + fileInfo.Name;
											try
											{
												File.Copy(tempOut, tempCopyPath, true);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread0302");

											}

											// A failed copy above is only logged; this check is
											// what turns it into a failed file.
											if (!File.Exists(tempCopyPath))
											{
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}

											string strArgs = QuoteArgument(tempCopyPath);

											if (strProductType == "1")
											{
												// Trial edition: the same convert command also draws
												// a line of red text at the bottom centre (gravity
												// south).
												strArgs = strArgs + " -pointsize 30 -draw \"gravity south fill red text 0,12 'www.talsatix.com'\" ";
											}
											else
											{
												strArgs = strArgs + " ";
											}						

											outputFilePath.Replace(" ", "\\ ");

											string tempDesDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											// Every file converts through this same desktop path
											// and is then moved into place. WaitForExit makes sure
											// one run has finished before its output is moved and
											// the next file starts.
											tempDesDir = tempDesDir + "/99.jpg";

											strArgs = strArgs + QuoteArgument(tempDesDir);

											startInfo.Arguments = strArgs;
											try
											{
												using (Process process = Process.Start(startInfo))
												{
													process.WaitForExit();
													if (File.Exists(tempDesDir))
													{
														File.Move(tempDesDir, outputFilePath);
														File.Delete(tempDesDir);
													}
												}
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread0301");
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}
											// The temp folder is deleted after each file and
											// created again for the next one.
											if (Directory.Exists(tempFolder2))
											{
												Directory.Delete(tempFolder2, recursive: true);
											}
										}
										else
										{
											// On this path the format is passed explicitly, so the
											// output extension doesn't decide the encoding.
											using (MagickImage image = new MagickImage(tempOut))
											{
												image.Write(outputFilePath, MagickFormat.Jpg);
											}

										}

									}
									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread04");
										FileConversionFlag[iFileCount] = "No";
										ExportedStatusList[iFileCount] = "Failed";
										iFileCount += 1;
										kk++;
										continue;
									}

									// Trial edition from 18 up: a watermark image is composited at
									// the centre of the converted file, written under a free
									// "Temp" name, and then replaces the output. A failure deletes
									// both files and marks the file as failed.
									if ((macOScode >= 18) && (strProductType == "1"))
									{
										string tempDesDir = "";
										try
										{
											// Example of the temp name: for output "a.jpg", if
											// "aTemp.jpg" is taken the next try is "aTemp_1.jpg".
											tempDesDir = SubDirPath + "/" + fileNameNoExtension + "Temp." + strSaveExension.ToLower();
											int Counter = 1;
											while (File.Exists(tempDesDir))
											{
												tempDesDir = SubDirPath + "/" + fileNameNoExtension + "Temp_" + Counter.ToString() + "." + strSaveExension.ToLower();
												Counter = Counter + 1;
											}

											using (MagickImage image = new MagickImage(outputFilePath))
											{
												string WaterMarkFileName1 = "talsatix.jpg";

												// Images narrower than 500 pixels get the smaller
												// watermark file. Both files are opened by relative
												// path, so they are looked up from the process's
												// current directory.
												if (image.Width < 500)
												{
													WaterMarkFileName1 = "talsatixS.jpg";
												}
												// Open watermark file and change its opacity
												using (MagickImage image1 = new MagickImage(WaterMarkFileName1))
												{
													// The offsets centre the mark: a 1200x800 image with
													// a 400x200 mark gives (600-200, 400-100) = (400,
													// 300).
													image.Composite(image1, (int)image.Width / 2 - (int)image1.Width / 2, (int)image.Height / 2 - (int)image1.Height / 2, CompositeOperator.Over);
													image1.Evaluate(Channels.Alpha, EvaluateOperator.Divide, 4);
												}

												image.Write(tempDesDir);

												if (File.Exists(tempDesDir))
												{
													File.Delete(outputFilePath);
													File.Move(tempDesDir, outputFilePath);
												}

											}

										}
										catch (Exception exception)
										{
											strExpString = $"{exception} exception caught";
											Log.WriteErrorLog(" " + strExpString + " in VC.Thread05");

											if (File.Exists(outputFilePath))
											{
												File.Delete(outputFilePath);
											}

											if (File.Exists(tempDesDir))
											{
												File.Delete(tempDesDir);
											}

											FileConversionFlag[iFileCount] = "No";
											ExportedStatusList[iFileCount] = "Failed";
											iFileCount += 1;
											kk++;
											continue;
										}
									}

									try
									{
										// Reached only when nothing above ended the file with
										// continue; this counts toward the trial's five-file
										// limit.
										FileConversionFlag[iFileCount] = "Yes";
										iTotFilesConverted++;
									}
									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread06");
									}
								}
								// Same steps as the JPG branch, with GIF output and a fixed ".gif"
								// file on the desktop.
								if (iExportType == 1)
								{
									string tempFolder2 = "";
									try
									{
										if (macOScode < 18)
										{
											ProcessStartInfo startInfo = new ProcessStartInfo();
											startInfo.CreateNoWindow = false;
											startInfo.UseShellExecute = false;
											startInfo.FileName = "/usr/local/Cellar/imagemagick/7.0.9-2/bin/convert";
											startInfo.WindowStyle = ProcessWindowStyle.Normal;
											tempFolder2 = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											tempFolder2 = tempFolder2 + "/TalsaTix/JFIFConverter/temp";

											try
											{
												Directory.CreateDirectory(tempFolder2);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread0601");
											}

											var fileInfo = new FileInfo(tempOut);

											string tempCopyPath = tempFolder2 + "/" + fileInfo.Name;
											try
											{
												File.Copy(tempOut, tempCopyPath, true);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread0602");

											}
											if (!File.Exists(tempCopyPath))
											{
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}

											string strArgs = QuoteArgument(tempCopyPath);

											if (strProductType == "1")
											{
												strArgs = strArgs + " -pointsize 30 -draw \"gravity south fill red text 0,12 'www.talsatix.com'\" ";
											}
											else
											{
												strArgs = strArgs + " ";
											}

											string tempDesDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											tempDesDir = tempDesDir + "/99.gif";

											strArgs = strArgs + QuoteArgument(tempDesDir);

											startInfo.Arguments = strArgs;
											try
											{
												using (Process process = Process.Start(startInfo))
												{
													process.WaitForExit();
													if (File.Exists(tempDesDir))
													{
														File.Move(tempDesDir, outputFilePath);
														File.Delete(tempDesDir);
													}
												}
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread0601");
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}
											if (Directory.Exists(tempFolder2))
											{
												Directory.Delete(tempFolder2, recursive: true);
											}
										}
										else
										{
											using (MagickImage image = new MagickImage(tempOut))
											{
												image.Write(outputFilePath, MagickFormat.Gif);
											}

										}


									}
									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread07");
										FileConversionFlag[iFileCount] = "No";
										ExportedStatusList[iFileCount] = "Failed";
										iFileCount += 1;
										kk++;
										continue;
									}

									if ((macOScode >= 18) && (strProductType == "1"))
									{
										string tempDesDir = "";
										try
										{
											tempDesDir = SubDirPath + "/" + fileNameNoExtension + "Temp." + strSaveExension.ToLower();
											int Counter = 1;
											while (File.Exists(tempDesDir))
											{
												tempDesDir = SubDirPath + "/" + fileNameNoExtension + "Temp_" + Counter.ToString() + "." + strSaveExension.ToLower();
												Counter = Counter + 1;
											}

											using (MagickImage image = new MagickImage(outputFilePath))
											{
												string WaterMarkFileName1 = "talsatix.jpg";

												if (image.Width < 500)
												{
													WaterMarkFileName1 = "talsatixS.jpg";
												}
												// Open watermark file and change its opacity
												using (MagickImage image1 = new MagickImage(WaterMarkFileName1))
												{
													image.Composite(image1, (int)image.Width / 2 - (int)image1.Width / 2, (int)image.Height / 2 - (int)image1.Height / 2, CompositeOperator.Over);
													image1.Evaluate(Channels.Alpha, EvaluateOperator.Divide, 4);
												}
												image.Write(tempDesDir);
												if (File.Exists(tempDesDir))
												{
													File.Delete(outputFilePath);
													File.Move(tempDesDir, outputFilePath);
												}

											}

										}
										catch (Exception exception)
										{
											strExpString = $"{exception} exception caught";
											Log.WriteErrorLog(" " + strExpString + " in VC.Thread08");
											if (File.Exists(outputFilePath))
											{
												File.Delete(outputFilePath);
											}

											if (File.Exists(tempDesDir))
											{
												File.Delete(tempDesDir);
											}

											FileConversionFlag[iFileCount] = "No";
											ExportedStatusList[iFileCount] = "Failed";
											iFileCount += 1;
											kk++;
											continue;
										}
									}

									try
									{
										FileConversionFlag[iFileCount] = "Yes";
										iTotFilesConverted++;
									}

									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread09");
									}
								}
								// Same steps as the JPG branch, with BMP output.
								if (iExportType == 2)
								{
									string tempFolder2 = "";
									try
									{
										if (macOScode < 18)
										{
											ProcessStartInfo startInfo = new ProcessStartInfo();
											startInfo.CreateNoWindow = false;
											startInfo.UseShellExecute = false;
											startInfo.FileName = "/usr/local/Cellar/imagemagick/7.0.9-2/bin/convert";
											startInfo.WindowStyle = ProcessWindowStyle.Normal;
											tempFolder2 = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											tempFolder2 = tempFolder2 + "/TalsaTix/JFIFConverter/temp";


											try
											{
												Directory.CreateDirectory(tempFolder2);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread0901");
											}


											var fileInfo = new FileInfo(tempOut);

											string tempCopyPath = tempFolder2 + "/" + fileInfo.Name;

											try
											{
												File.Copy(tempOut, tempCopyPath, true);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread1904");

											}

											if (!File.Exists(tempCopyPath))
											{
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}


											string strArgs = QuoteArgument(tempCopyPath);

											if (strProductType == "1")
											{
												strArgs = strArgs + " -pointsize 30 -draw \"gravity south fill red text 0,12 'www.talsatix.com'\" ";
											}
											else
											{
												strArgs = strArgs + " ";
											}

											string tempDesDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											tempDesDir = tempDesDir + "/99.bmp";

											strArgs = strArgs + QuoteArgument(tempDesDir);



											startInfo.Arguments = strArgs;

											try
											{
												using (Process process = Process.Start(startInfo))
												{
													process.WaitForExit();
													if (File.Exists(tempDesDir))
													{
														File.Move(tempDesDir, outputFilePath);
														File.Delete(tempDesDir);
													}
												}
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread0901");
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}

											if (Directory.Exists(tempFolder2))
											{
												Directory.Delete(tempFolder2, recursive: true);
											}
										}

										else
										{
											using (MagickImage image = new MagickImage(tempOut))
											{
												image.Write(outputFilePath, MagickFormat.Bmp);
											}

										}


									}
									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread010");
										FileConversionFlag[iFileCount] = "No";
										ExportedStatusList[iFileCount] = "Failed";
										iFileCount += 1;
										kk++;
										continue;
									}

									if ((macOScode >= 18) && (strProductType == "1"))
									{
										string tempDesDir = "";
										try
										{
											tempDesDir = SubDirPath + "/" + fileNameNoExtension + "Temp." + strSaveExension.ToLower();
											int Counter = 1;
											while (File.Exists(tempDesDir))
											{
												tempDesDir = SubDirPath + "/" + fileNameNoExtension + "Temp_" + Counter.ToString() + "." + strSaveExension.ToLower();
												Counter = Counter + 1;
											}

											using (MagickImage image = new MagickImage(outputFilePath))
											{
												string WaterMarkFileName1 = "talsatix.jpg";

												if (image.Width < 500)
												{
													WaterMarkFileName1 = "talsatixS.jpg";
												}
												// Open watermark file and change its opacity
												using (MagickImage image1 = new MagickImage(WaterMarkFileName1))
												{
													image.Composite(image1, (int)image.Width / 2 - (int)image1.Width / 2, (int)image.Height / 2 - (int)image1.Height / 2, CompositeOperator.Over);
													image1.Evaluate(Channels.Alpha, EvaluateOperator.Divide, 4);
												}
												image.Write(tempDesDir);
												if (File.Exists(tempDesDir))
												{
													File.Delete(outputFilePath);
													File.Move(tempDesDir, outputFilePath);
												}

											}

										}
										catch (Exception exception)
										{
											strExpString = $"{exception} exception caught";
											Log.WriteErrorLog(" " + strExpString + " in VC.Thread11");
											if (File.Exists(outputFilePath))
											{
												File.Delete(outputFilePath);
											}

											if (File.Exists(tempDesDir))
											{
												File.Delete(tempDesDir);
											}

											FileConversionFlag[iFileCount] = "No";
											ExportedStatusList[iFileCount] = "Failed";
											iFileCount += 1;
											kk++;
											continue;
										}
									}
									try
									{
										FileConversionFlag[iFileCount] = "Yes";
										iTotFilesConverted++;
									}

									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread012");
									}
								}
								// Same steps as the JPG branch, with PNG output.
								if (iExportType == 3)
								{
									string tempFolder2 = "";
									try
									{
										if (macOScode < 18)
										{
											ProcessStartInfo startInfo = new ProcessStartInfo();
											startInfo.CreateNoWindow = false;
											startInfo.UseShellExecute = false;
											startInfo.FileName = "/usr/local/Cellar/imagemagick/7.0.9-2/bin/convert";
											startInfo.WindowStyle = ProcessWindowStyle.Normal;
											tempFolder2 = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											tempFolder2 = tempFolder2 + "/TalsaTix/JFIFConverter/temp";


											try
											{
												Directory.CreateDirectory(tempFolder2);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread01201");
											}

											var fileInfo = new FileInfo(tempOut);

											string tempCopyPath = tempFolder2 + "/" + fileInfo.Name;

											try
											{
												File.Copy(tempOut, tempCopyPath, true);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread1202");
											}
											if (!File.Exists(tempCopyPath))
											{
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}

											string strArgs = QuoteArgument(tempCopyPath);

											if (strProductType == "1")
											{
												strArgs = strArgs + " -pointsize 30 -draw \"gravity south fill red text 0,12 'www.talsatix.com'\" ";
											}
											else
											{
												strArgs = strArgs + " ";
											}

											String tempDesDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											tempDesDir = tempDesDir + "/99.png";

											strArgs = strArgs + QuoteArgument(tempDesDir);

											startInfo.Arguments = strArgs;

											try
											{
												using (Process process = Process.Start(startInfo))
												{
													process.WaitForExit();
													if (File.Exists(tempDesDir))
													{
														File.Move(tempDesDir, outputFilePath);
														File.Delete(tempDesDir);
													}
												}
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread1205");
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}

											if (Directory.Exists(tempFolder2))
											{
												Directory.Delete(tempFolder2, recursive: true);
											}
										}

										else
										{
											using (MagickImage image = new MagickImage(tempOut))
											{
												image.Write(outputFilePath, MagickFormat.Png);
											}

										}


									}
									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread013");

										FileConversionFlag[iFileCount] = "No";
										ExportedStatusList[iFileCount] = "Failed";
										iFileCount += 1;
										kk++;
										continue;
									}

									if ((macOScode >= 18) && (strProductType == "1"))
									{
										String tempDesDir = "";
										try
										{
											tempDesDir = SubDirPath + "/" + fileNameNoExtension + "Temp." + strSaveExension.ToLower();
											int Counter = 1;
											while (File.Exists(tempDesDir))
											{
												tempDesDir = SubDirPath + "/" + fileNameNoExtension + "Temp_" + Counter.ToString() + "." + strSaveExension.ToLower();
												Counter = Counter + 1;
											}
											using (MagickImage image = new MagickImage(outputFilePath))
											{
												string WaterMarkFileName1 = "talsatix.jpg";

												if (image.Width < 500)
												{
													WaterMarkFileName1 = "talsatixS.jpg";
												}
												// Open watermark file and change its opacity
												using (MagickImage image1 = new MagickImage(WaterMarkFileName1))
												{
													image.Composite(image1, (int)image.Width / 2 - (int)image1.Width / 2, (int)image.Height / 2 - (int)image1.Height / 2, CompositeOperator.Over);
													image1.Evaluate(Channels.Alpha, EvaluateOperator.Divide, 4);
												}
												image.Write(tempDesDir);
												if (File.Exists(tempDesDir))
												{
													File.Delete(outputFilePath);
													File.Move(tempDesDir, outputFilePath);
												}

											}
											

										}
										catch (Exception exception)
										{
											strExpString = $"{exception} exception caught";
											Log.WriteErrorLog(" " + strExpString + " in VC.Thread14");
											if (File.Exists(outputFilePath))
											{
												File.Delete(outputFilePath);
											}

											if (File.Exists(tempDesDir))
											{
												File.Delete(tempDesDir);
											}

											FileConversionFlag[iFileCount] = "No";
											ExportedStatusList[iFileCount] = "Failed";
											iFileCount += 1;
											kk++;
											continue;
										}
									}

									try
									{
										FileConversionFlag[iFileCount] = "Yes";
										iTotFilesConverted++;
									}

									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread015");
									}
								}
								// Same steps as the JPG branch, with TIFF output; Magick.NET
								// writes it as Tif.
								if (iExportType == 4)
								{
									string tempFolder2 = "";
									try
									{
										if (macOScode < 18)
										{
											ProcessStartInfo startInfo = new ProcessStartInfo();
											startInfo.CreateNoWindow = false;
											startInfo.UseShellExecute = false;
											startInfo.FileName = "/usr/local/Cellar/imagemagick/7.0.9-2/bin/convert";
											startInfo.WindowStyle = ProcessWindowStyle.Normal;
											tempFolder2 = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											tempFolder2 = tempFolder2 + "/TalsaTix/JFIFConverter/temp";

											try
											{
												Directory.CreateDirectory(tempFolder2);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread090101");
											}

											var fileInfo = new FileInfo(tempOut);

											string tempCopyPath = tempFolder2 + "/" + fileInfo.Name;

											try
											{
												File.Copy(tempOut, tempCopyPath, true);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread190401");

											}

											if (!File.Exists(tempCopyPath))
											{
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}

											string strArgs = QuoteArgument(tempCopyPath);

											if (strProductType == "1")
											{
												strArgs = strArgs + " -pointsize 30 -draw \"gravity south fill red text 0,12 'www.talsatix.com'\" ";
											}
											else
											{
												strArgs = strArgs + " ";
											}

											string tempDesDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											tempDesDir = tempDesDir + "/99.tiff";

											strArgs = strArgs + QuoteArgument(tempDesDir);

											startInfo.Arguments = strArgs;
											try
											{
												using (Process process = Process.Start(startInfo))
												{
													process.WaitForExit();
													if (File.Exists(tempDesDir))
													{
														File.Move(tempDesDir, outputFilePath);
														File.Delete(tempDesDir);
													}
												}
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread090101");
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}

											if (Directory.Exists(tempFolder2))
											{
												Directory.Delete(tempFolder2, recursive: true);
											}
										}
										else
										{
											using (MagickImage image = new MagickImage(tempOut))
											{
												image.Write(outputFilePath, MagickFormat.Tif);
											}



										}


									}

									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread01001");
										FileConversionFlag[iFileCount] = "No";
										ExportedStatusList[iFileCount] = "Failed";
										iFileCount += 1;
										kk++;
										continue;
									}

									if ((macOScode >= 18) && (strProductType == "1"))
									{
										string tempDesDir = "";
										try
										{
											tempDesDir = SubDirPath + "/" + fileNameNoExtension + "Temp." + strSaveExension.ToLower();
											int Counter = 1;
											while (File.Exists(tempDesDir))
											{
												tempDesDir = SubDirPath + "/" + fileNameNoExtension + "Temp_" + Counter.ToString() + "." + strSaveExension.ToLower();
												Counter = Counter + 1;
											}
											using (MagickImage image = new MagickImage(outputFilePath))
											{
												string WaterMarkFileName1 = "talsatix.jpg";

												if (image.Width < 500)
												{
													WaterMarkFileName1 = "talsatixS.jpg";
												}
												// Open watermark file and change its opacity
												using (MagickImage image1 = new MagickImage(WaterMarkFileName1))
												{
													image.Composite(image1, (int)image.Width / 2 - (int)image1.Width / 2, (int)image.Height / 2 - (int)image1.Height / 2, CompositeOperator.Over);
													image1.Evaluate(Channels.Alpha, EvaluateOperator.Divide, 4);
												}
												image.Write(tempDesDir);
												if (File.Exists(tempDesDir))
												{
													File.Delete(outputFilePath);
													File.Move(tempDesDir, outputFilePath);
												}

											}
											

										}
										catch (Exception exception)
										{
											strExpString = $"{exception} exception caught";
											Log.WriteErrorLog(" " + strExpString + " in VC.Thread1101");
											if (File.Exists(outputFilePath))
											{
												File.Delete(outputFilePath);
											}

											if (File.Exists(tempDesDir))
											{
												File.Delete(tempDesDir);
											}

											FileConversionFlag[iFileCount] = "No";
											ExportedStatusList[iFileCount] = "Failed";
											iFileCount += 1;
											kk++;
											continue;
										}
									}

									try
									{
										FileConversionFlag[iFileCount] = "Yes";
										iTotFilesConverted++;
									}

									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread01201");
									}
								}


								// PDF differs from the other image formats. For the trial edition
								// from 18 up, the watermark is put on the source first and saved
								// as a JPG next to the output, and that JPG is what gets
								// converted. Otherwise the source is read directly. The temp
								// folder is created once before both paths and deleted after them.
								if (iExportType == 5)
								{
									string tempFolder2 = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
									tempFolder2 = tempFolder2 + "/TalsaTix/JFIFConverter/temp";
									string tempDesDir = "";
									var pdfImagePath = tempOut;
									var fileInfo = new FileInfo(tempOut);
									string tempCopyPath = tempFolder2 + "/" + fileInfo.Name;
									try
									{
										Directory.CreateDirectory(tempFolder2);
									}
									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread1802");

									}
									if ((macOScode >= 18) && (strProductType == "1"))
									{
										try
										{
											tempDesDir = SubDirPath + "/" + fileNameNoExtension + "Temp." + "jpg";
											int Counter = 1;
											while (File.Exists(tempDesDir))
											{
												tempDesDir = SubDirPath + "/" + fileNameNoExtension + "Temp_" + Counter.ToString() + "." + "jpg";
												Counter = Counter + 1;
											}
											// pdfImagePath switches to the watermarked JPG only
											// after it has been written successfully.
											using (MagickImage image = new MagickImage(tempOut))
											{
												string WaterMarkFileName1 = "talsatix.jpg";

												if (image.Width < 500)
												{
													WaterMarkFileName1 = "talsatixS.jpg";
												}
												// Open watermark file and change its opacity
												using (MagickImage image1 = new MagickImage(WaterMarkFileName1))
												{
													image.Composite(image1, (int)image.Width / 2 - (int)image1.Width / 2, (int)image.Height / 2 - (int)image1.Height / 2, CompositeOperator.Over);
													image1.Evaluate(Channels.Alpha, EvaluateOperator.Divide, 4);
												}
												image.Write(tempDesDir);

												pdfImagePath = tempDesDir;
											}
										}
										catch (Exception exception)
										{
											strExpString = $"{exception} exception caught";
											Log.WriteErrorLog(" " + strExpString + " in VC.Thread19");
											if (File.Exists(outputFilePath))
											{
												File.Delete(outputFilePath);
											}

											if (File.Exists(tempDesDir))
											{
												File.Delete(tempDesDir);
											}

											FileConversionFlag[iFileCount] = "No";
											ExportedStatusList[iFileCount] = "Failed";
											iFileCount += 1;
											kk++;
											continue;
										}
									}


									try
									{
										if (macOScode < 18)
										{
											var startInfo = new ProcessStartInfo();
											startInfo.CreateNoWindow = false;
											startInfo.UseShellExecute = false;
											startInfo.FileName = "/usr/local/Cellar/imagemagick/7.0.9-2/bin/convert";
											startInfo.WindowStyle = ProcessWindowStyle.Normal;
											// Below 18, convert gets -define
											// registry:temporary-path so that its own scratch
											// files also land in the temp folder.
											string strArgs = " -define registry:temporary-path=";
											strArgs = strArgs + QuoteArgument(tempFolder2);
											strArgs = strArgs + " ";

											strArgs = strArgs + QuoteArgument(tempCopyPath);

											try
											{
												File.Copy(tempOut, tempCopyPath, true);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread1901");

											}


											if (!File.Exists(tempCopyPath))
											{
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}


											if (strProductType == "1")
											{
												strArgs = strArgs + " -pointsize 30 -draw \"gravity south fill red text 0,12 'www.talsatix.com'\" ";
											}
											else
											{
												strArgs = strArgs + " ";
											}

											String tempDesDir1 = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											tempDesDir1 = tempDesDir1 + "/99.pdf";

											strArgs = strArgs + QuoteArgument(tempDesDir1);
											startInfo.Arguments = strArgs;
											try
											{
												using (Process process = Process.Start(startInfo))
												{
													process.WaitForExit();
													if (File.Exists(tempDesDir1))
													{
														File.Move(tempDesDir1, outputFilePath);
														File.Delete(tempDesDir1);
													}
												}

											}

											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread01901");
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}
										}
										else
										{
											// SetTempDirectory is a static Magick.NET setting, so
											// it stays in force after this file.
											MagickNET.SetTempDirectory(tempFolder2);
											using (MagickImage image = new MagickImage(pdfImagePath))
											{
												image.Write(outputFilePath, MagickFormat.Pdf);
											}

											// Deletes the watermarked intermediate JPG; for
											// non-trial runs tempDesDir was never set to a file.
											if (File.Exists(tempDesDir))
											{
												File.Delete(tempDesDir);
											}
										}
									}
									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread20");
										FileConversionFlag[iFileCount] = "No";
										ExportedStatusList[iFileCount] = "Failed";
										iFileCount += 1;
										kk++;
										continue;

									}
									if (Directory.Exists(tempFolder2))
									{
										Directory.Delete(tempFolder2, recursive: true);
									}

									try
									{
										FileConversionFlag[iFileCount] = "Yes";
										iTotFilesConverted++;
									}

									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread21");
									}
								}
								// DOC is made through HTML. The image is written as a PNG next to
								// the output and wrapped in an HTML page whose div and img are
								// sized to the image. Aspose.Words loads that HTML from memory and
								// saves it as DOC. The PNG and the HTML file are deleted
								// afterwards, leaving only the DOC.
								if (iExportType == 6)
								{
									string tempFolder2 = "";
									String SourceHTMLFilePath = "";
									String SourceHTMLFilePath1 = "";
									String HTMLFilePath = "";
									// 366x244 is used when the real size isn't read, which is the
									// case on the convert path below 18; only the Magick.NET path
									// reads the real size.
									int width = 366;
									int height = 244;

									try
									{
										SourceHTMLFilePath = SubDirPath + "/" + fileNameNoExtension + ".png";
										int Counter = 1;
										while (File.Exists(SourceHTMLFilePath))
										{
											SourceHTMLFilePath = SubDirPath + "/" + fileNameNoExtension + "_" + Counter.ToString() + ".png";
											Counter = Counter + 1;
										}

										SourceHTMLFilePath1 = SubDirPath + "/" + fileNameNoExtension + "Temp.png";
										Counter = 1;
										while (File.Exists(SourceHTMLFilePath1))
										{
											SourceHTMLFilePath1 = SubDirPath + "/" + fileNameNoExtension + "Temp_" + Counter.ToString() + ".png";
											Counter = Counter + 1;
										}

										HTMLFilePath = SubDirPath + "/" + fileNameNoExtension + ".html";
										Counter = 1;
										while (File.Exists(HTMLFilePath))
										{
											// The HTML name counts up with a "Temp_" infix: if
											// "a.html" is taken, the next try is "aTemp_1.html".
											HTMLFilePath = SubDirPath + "/" + fileNameNoExtension + "Temp_" + Counter.ToString() + ".html";
											Counter = Counter + 1;
										}
									}

									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread22");
										FileConversionFlag[iFileCount] = "No";
										ExportedStatusList[iFileCount] = "Failed";
										iFileCount += 1;
										kk++;
										continue;
									}

									try
									{
										if (macOScode < 18)
										{
											ProcessStartInfo startInfo = new ProcessStartInfo();
											startInfo.CreateNoWindow = false;
											startInfo.UseShellExecute = false;
											startInfo.FileName = "/usr/local/Cellar/imagemagick/7.0.9-2/bin/convert";
											startInfo.WindowStyle = ProcessWindowStyle.Normal;
											tempFolder2 = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											tempFolder2 = tempFolder2 + "/TalsaTix/JFIFConverter/temp";

											// o and tempOut are the same path, so the temp copy is
											// named after the source file.
											var fileInfoTemp = new FileInfo(o);

											string tempCopyPath = tempFolder2 + "/" + fileInfoTemp.Name;

											try
											{
												Directory.CreateDirectory(tempFolder2);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread2202");

											}

											try
											{
												File.Copy(tempOut, tempCopyPath, true);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread2204");

											}
											if (!File.Exists(tempCopyPath))
											{
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}

											string strArgs = QuoteArgument(tempCopyPath);

											if (strProductType == "1")
											{
												strArgs = strArgs + " -pointsize 30 -draw \"gravity south fill red text 0,12 'www.talsatix.com'\" ";
											}
											else
											{
												strArgs = strArgs + " ";
											}

											String tempDesDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											tempDesDir = tempDesDir + "/99.png";

											strArgs = strArgs + QuoteArgument(tempDesDir);

											startInfo.Arguments = strArgs;
											try
											{
												using (Process process = Process.Start(startInfo))
												{
													process.WaitForExit();
													if (File.Exists(tempDesDir))
													{
														File.Move(tempDesDir, SourceHTMLFilePath);
														File.Delete(tempDesDir);
													}
												}
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread2101");
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}

											if (Directory.Exists(tempFolder2))
											{
												Directory.Delete(tempFolder2, recursive: true);
											}
										}
										else
										{
											using (MagickImage image = new MagickImage(tempOut))
											{
												image.Write(SourceHTMLFilePath, MagickFormat.Png);
												// The real pixel size replaces the 366x244 defaults
												// for the HTML page.
												width = (int)image.Width;
												height = (int)image.Height;
											}
										}
									}
									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread23");

										FileConversionFlag[iFileCount] = "No";
										ExportedStatusList[iFileCount] = "Failed";
										iFileCount += 1;
										kk++;
										if (File.Exists(SourceHTMLFilePath))
										{
											File.Delete(SourceHTMLFilePath);
										}
										continue;
									}

									// Trial edition from 18 up: the watermark goes onto the
									// intermediate PNG, which is then swapped in through the free
									// "Temp" PNG name.
									if ((macOScode >= 18) && (strProductType == "1"))
									{
										try
										{
											using (MagickImage image = new MagickImage(SourceHTMLFilePath))
											{
												string WaterMarkFileName1 = "talsatix.jpg";

												if (image.Width < 500)
												{
													WaterMarkFileName1 = "talsatixS.jpg";
												}
												// Open watermark file and change its opacity
												using (MagickImage image1 = new MagickImage(WaterMarkFileName1))
												{
													image.Composite(image1, (int)image.Width / 2 - (int)image1.Width / 2, (int)image.Height / 2 - (int)image1.Height / 2, CompositeOperator.Over);
													image1.Evaluate(Channels.Alpha, EvaluateOperator.Divide, 4);
												}
												image.Write(SourceHTMLFilePath1);

												if (File.Exists(SourceHTMLFilePath1))
												{
													File.Delete(SourceHTMLFilePath);
													File.Move(SourceHTMLFilePath1, SourceHTMLFilePath);
												}

											}
										}
										catch (Exception exception)
										{
											strExpString = $"{exception} exception caught";
											Log.WriteErrorLog(" " + strExpString + " in VC.Thread24");
											if (File.Exists(SourceHTMLFilePath1))
											{
												File.Delete(SourceHTMLFilePath1);
											}

											if (File.Exists(SourceHTMLFilePath))
											{
												File.Delete(SourceHTMLFilePath);
											}

											FileConversionFlag[iFileCount] = "No";
											ExportedStatusList[iFileCount] = "Failed";
											iFileCount += 1;
											kk++;
											continue;
										}
									}

									string strHTML = string.Empty;
									strHTML = "<html><head><title>Untitled document</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=UTF-8\"><meta name=\"generator\" content=\"SautinSoft PdfFocus\"><style type=\"text/css\">";
									strHTML = strHTML + ".cls_0{font: 53px 'Times New Roman';color:rgb(0,0,255)}</style></head><body><div style = \"position:relative;margin: 0px 0px 0px 0px;padding:0px;border:none;overflow:hidden;";
									// The img src is the PNG's full path on disk, and the PNG is
									// deleted only after the document has been saved.
									strHTML = strHTML + "width:" + (width.ToString()) + "px;height:" + (height.ToString()) + "px;\"><div style=\"position:absolute;border:none;left:0px;top:0px;width:" + (width.ToString()) + "px;height:" + (height.ToString()) + "px;z-index:0;\"><img src = \"" + (SourceHTMLFilePath) + "\" width=\"" + (width.ToString()) + "\" height=\"";
									strHTML = strHTML + (height.ToString()) + "\" alt=\"\"></div>";
									// The trial edition adds a text overlay span; other editions
									// get the same span with no text.
									if (strProductType == "1")
									{
										strHTML = strHTML + "<div style = \"position:absolute;left:-9px;top:85px;white-space:pre;\" ><span class=\"cls_0\">www.talsatix.com</span></div></div></body></html>";
									}
									else
									{
										strHTML = strHTML + "<div style = \"position:absolute;left:-9px;top:85px;white-space:pre;\" ><span class=\"cls_0\"></span></div></div></body></html>";
									}

									try
									{
										// The page is written to disk and also into a memory
										// stream, and the stream is what Aspose.Words reads.
										File.WriteAllBytes(HTMLFilePath, Encoding.UTF8.GetBytes(strHTML));
										var memoryStream = new MemoryStream();
										var textWriter = new StreamWriter(memoryStream);
										textWriter.Write(strHTML);
										textWriter.Flush();
										Thread.Sleep(100);
										var doc1 = new Aspose.Words.Document(memoryStream);
										doc1.Save(outputFilePath, SaveFormat.Doc);
									}
									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread25");
										if (File.Exists(SourceHTMLFilePath1))
										{
											File.Delete(SourceHTMLFilePath1);
										}

										if (File.Exists(SourceHTMLFilePath))
										{
											File.Delete(SourceHTMLFilePath);
										}

										if (File.Exists(HTMLFilePath))
										{
											File.Delete(HTMLFilePath);
										}
										FileConversionFlag[iFileCount] = "No";
										ExportedStatusList[iFileCount] = "Failed";
										iFileCount += 1;
										kk++;
										continue;
									}
									// Only the DOC is kept; the intermediate PNG and HTML files
									// are deleted once the save has succeeded.
									if (File.Exists(SourceHTMLFilePath))
									{
										File.Delete(SourceHTMLFilePath);
									}

									if (File.Exists(HTMLFilePath))
									{
										File.Delete(HTMLFilePath);
									}

									try
									{
										FileConversionFlag[iFileCount] = "Yes";
										iTotFilesConverted++;
									}

									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread26");
									}
								}

								// Same steps as the DOC branch, saved as DOCX.
								if (iExportType == 7)
								{
									string tempFolder2 = "";
									String SourceHTMLFilePath = "";
									String SourceHTMLFilePath1 = "";
									String HTMLFilePath = "";
									int width = 366;
									int height = 244;

									try
									{
										SourceHTMLFilePath = SubDirPath + "/" + fileNameNoExtension + ".png";
										int Counter = 1;
										while (File.Exists(SourceHTMLFilePath))
										{
											SourceHTMLFilePath = SubDirPath + "/" + fileNameNoExtension + "_" + Counter.ToString() + ".png";
											Counter = Counter + 1;
										}

										SourceHTMLFilePath1 = SubDirPath + "/" + fileNameNoExtension + "Temp.png";
										Counter = 1;
										while (File.Exists(SourceHTMLFilePath1))
										{
											SourceHTMLFilePath1 = SubDirPath + "/" + fileNameNoExtension + "Temp_" + Counter.ToString() + ".png";
											Counter = Counter + 1;
										}

										HTMLFilePath = SubDirPath + "/" + fileNameNoExtension + ".html";
										Counter = 1;
										while (File.Exists(HTMLFilePath))
										{
											HTMLFilePath = SubDirPath + "/" + fileNameNoExtension + "Temp_" + Counter.ToString() + ".html";
											Counter = Counter + 1;
										}
									}

									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread27");
										FileConversionFlag[iFileCount] = "No";
										ExportedStatusList[iFileCount] = "Failed";
										iFileCount += 1;
										kk++;
										continue;
									}

									try
									{
										if (macOScode < 18)
										{
											ProcessStartInfo startInfo = new ProcessStartInfo();
											startInfo.CreateNoWindow = false;
											startInfo.UseShellExecute = false;
											startInfo.FileName = "/usr/local/Cellar/imagemagick/7.0.9-2/bin/convert";
											startInfo.WindowStyle = ProcessWindowStyle.Normal;
											tempFolder2 = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											tempFolder2 = tempFolder2 + "/TalsaTix/JFIFConverter/temp";

											var fileInfoTemp = new FileInfo(o);

											string tempCopyPath = tempFolder2 + "/" + fileInfoTemp.Name;

											try
											{
												Directory.CreateDirectory(tempFolder2);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread2702");

											}

											try
											{
												File.Copy(tempOut, tempCopyPath, true);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread2704");

											}
											if (!File.Exists(tempCopyPath))
											{
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}

											string strArgs = QuoteArgument(tempCopyPath);

											if (strProductType == "1")
											{
												strArgs = strArgs + " -pointsize 30 -draw \"gravity south fill red text 0,12 'www.talsatix.com'\" ";
											}
											else
											{
												strArgs = strArgs + " ";
											}

											String tempDesDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											tempDesDir = tempDesDir + "/99.png";

											strArgs = strArgs + QuoteArgument(tempDesDir);

											startInfo.Arguments = strArgs;
											try
											{
												using (Process process = Process.Start(startInfo))
												{
													process.WaitForExit();
													if (File.Exists(tempDesDir))
													{
														File.Move(tempDesDir, SourceHTMLFilePath);
														File.Delete(tempDesDir);
													}
												}
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread2701");
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}

											if (Directory.Exists(tempFolder2))
											{
												Directory.Delete(tempFolder2, recursive: true);
											}
										}
										else
										{
											using (MagickImage image = new MagickImage(tempOut))
											{
												image.Write(SourceHTMLFilePath, MagickFormat.Png);
												width = (int)image.Width;
												height = (int)image.Height;
											}

										}

									}
									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.thread28");
										FileConversionFlag[iFileCount] = "No";
										ExportedStatusList[iFileCount] = "Failed";
										iFileCount += 1;
										kk++;
										if (File.Exists(SourceHTMLFilePath))
										{
											File.Delete(SourceHTMLFilePath);
										}
										continue;
									}

									if ((macOScode >= 18) && (strProductType == "1"))
									{
										try
										{
											using (MagickImage image = new MagickImage(SourceHTMLFilePath))
											{
												string WaterMarkFileName1 = "talsatix.jpg";

												if (image.Width < 500)
												{
													WaterMarkFileName1 = "talsatixS.jpg";
												}
												// Open watermark file and change its opacity
												using (MagickImage image1 = new MagickImage(WaterMarkFileName1))
												{
													image.Composite(image1, (int)image.Width / 2 - (int)image1.Width / 2, (int)image.Height / 2 - (int)image1.Height / 2, CompositeOperator.Over);
													image1.Evaluate(Channels.Alpha, EvaluateOperator.Divide, 4);
												}
												image.Write(SourceHTMLFilePath1);
												if (File.Exists(SourceHTMLFilePath1))
												{
													File.Delete(SourceHTMLFilePath);
													File.Move(SourceHTMLFilePath1, SourceHTMLFilePath);
												}

											}

										}
										catch (Exception exception)
										{
											strExpString = $"{exception} exception caught";
											Log.WriteErrorLog(" " + strExpString + " in VC.Thread29");

											if (File.Exists(SourceHTMLFilePath1))
											{
												File.Delete(SourceHTMLFilePath1);
											}

											if (File.Exists(SourceHTMLFilePath))
											{
												File.Delete(SourceHTMLFilePath);
											}

											FileConversionFlag[iFileCount] = "No";
											ExportedStatusList[iFileCount] = "Failed";
											iFileCount += 1;
											kk++;
											continue;

										}
									}

									string strHTML = string.Empty;
									strHTML = "<html><head><title>Untitled document</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=UTF-8\"><meta name=\"generator\" content=\"SautinSoft PdfFocus\"><style type=\"text/css\">";
									strHTML = strHTML + ".cls_0{font: 53px 'Times New Roman';color:rgb(0,0,255)}</style></head><body><div style = \"position:relative;margin: 0px 0px 0px 0px;padding:0px;border:none;overflow:hidden;";
									strHTML = strHTML + "width:" + (width.ToString()) + "px;height:" + (height.ToString()) + "px;\"><div style=\"position:absolute;border:none;left:0px;top:0px;width:" + (width.ToString()) + "px;height:" + (height.ToString()) + "px;z-index:0;\"><img src = \"" + (SourceHTMLFilePath) + "\" width=\"" + (width.ToString()) + "\" height=\"";
									strHTML = strHTML + (height.ToString()) + "\" alt=\"\"></div>";
									if (strProductType == "1")
									{
										strHTML = strHTML + "<div style = \"position:absolute;left:-9px;top:85px;white-space:pre;\" ><span class=\"cls_0\">www.talsatix.com</span></div></div></body></html>";
									}
									else
									{
										strHTML = strHTML + "<div style = \"position:absolute;left:-9px;top:85px;white-space:pre;\" ><span class=\"cls_0\"></span></div></div></body></html>";
									}

									try
									{
										File.WriteAllBytes(HTMLFilePath, Encoding.UTF8.GetBytes(strHTML));
										var memoryStream = new MemoryStream();
										var textWriter = new StreamWriter(memoryStream);
										textWriter.Write(strHTML);
										textWriter.Flush();
										var doc1 = new Aspose.Words.Document(memoryStream);
										doc1.Save(outputFilePath, SaveFormat.Docx);

									}
									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread30");
										if (File.Exists(SourceHTMLFilePath1))
										{
											File.Delete(SourceHTMLFilePath1);
										}

										if (File.Exists(SourceHTMLFilePath))
										{
											File.Delete(SourceHTMLFilePath);
										}

										if (File.Exists(HTMLFilePath))
										{
											File.Delete(HTMLFilePath);
										}

										FileConversionFlag[iFileCount] = "No";
										ExportedStatusList[iFileCount] = "Failed";
										iFileCount += 1;
										kk++;
										continue;
									}
									if (File.Exists(SourceHTMLFilePath))
									{
										File.Delete(SourceHTMLFilePath);
									}

									if (File.Exists(HTMLFilePath))
									{
										File.Delete(HTMLFilePath);
									}

									try
									{
										FileConversionFlag[iFileCount] = "Yes";
										iTotFilesConverted++;
									}

									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread31");
									}
								}

								// For HTML the output is a pair of files: the PNG and an HTML page
								// that refers to it by bare file name, so the two must stay in the
								// same folder. outputFilePath itself is not written by this
								// branch.
								if (iExportType == 9)
								{
									String SourceHTMLFilePath = "";
									String SourceHTMLFilePath1 = "";
									String HTMLFilePath = "";
									int width = 366;
									int height = 244;

									try
									{
										SourceHTMLFilePath = SubDirPath + "/" + fileNameNoExtension + ".png";
										int Counter = 1;
										while (File.Exists(SourceHTMLFilePath))
										{
											SourceHTMLFilePath = SubDirPath + "/" + fileNameNoExtension + "_" + Counter.ToString() + ".png";
											Counter = Counter + 1;
										}

										SourceHTMLFilePath1 = SubDirPath + "/" + fileNameNoExtension + "Temp.png";
										Counter = 1;
										while (File.Exists(SourceHTMLFilePath1))
										{
											SourceHTMLFilePath1 = SubDirPath + "/" + fileNameNoExtension + "Temp_" + Counter.ToString() + ".png";
											Counter = Counter + 1;
										}

										HTMLFilePath = SubDirPath + "/" + fileNameNoExtension + ".html";
										Counter = 1;
										while (File.Exists(HTMLFilePath))
										{
											HTMLFilePath = SubDirPath + "/" + fileNameNoExtension + "Temp_" + Counter.ToString() + ".html";
											Counter = Counter + 1;
										}
									}

									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread38");
										FileConversionFlag[iFileCount] = "No";
										ExportedStatusList[iFileCount] = "Failed";
										iFileCount += 1;
										kk++;
										continue;
									}

									try
									{
										if (macOScode < 18)
										{
											ProcessStartInfo startInfo = new ProcessStartInfo();
											startInfo.CreateNoWindow = false;
											startInfo.UseShellExecute = false;
											startInfo.FileName = "/usr/local/Cellar/imagemagick/7.0.9-2/bin/convert";
											startInfo.WindowStyle = ProcessWindowStyle.Normal;
											string tempFolder2 = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											tempFolder2 = tempFolder2 + "/TalsaTix/JFIFConverter/temp";

											var fileInfoTemp = new FileInfo(o);

											string tempCopyPath = tempFolder2 + "/" + fileInfoTemp.Name;

											try
											{
												Directory.CreateDirectory(tempFolder2);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread3801");

											}

											try
											{
												File.Copy(tempOut, tempCopyPath, true);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread3802");

											}
											if (!File.Exists(tempCopyPath))
											{
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}

											string strArgs = QuoteArgument(tempCopyPath);

											if (strProductType == "1")
											{
												strArgs = strArgs + " -pointsize 30 -draw \"gravity south fill red text 0,12 'www.talsatix.com'\" ";
											}
											else
											{
												strArgs = strArgs + " ";
											}

											String tempDesDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											tempDesDir = tempDesDir + "/99.png";

											strArgs = strArgs + QuoteArgument(tempDesDir);

											startInfo.Arguments = strArgs;
											try
											{
												using (Process process = Process.Start(startInfo))
												{
													process.WaitForExit();
													if (File.Exists(tempDesDir))
													{
														File.Move(tempDesDir, SourceHTMLFilePath);
														File.Delete(tempDesDir);
													}
												}
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread3803");
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}

											if (Directory.Exists(tempFolder2))
											{
												Directory.Delete(tempFolder2, recursive: true);
											}
										}
										else
										{
											using (MagickImage image = new MagickImage(tempOut))
											{
												image.Write(SourceHTMLFilePath, MagickFormat.Png);
												width = (int)image.Width;
												height = (int)image.Height;
											}

										}

									}
									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread40");
										FileConversionFlag[iFileCount] = "No";
										ExportedStatusList[iFileCount] = "Failed";
										iFileCount += 1;
										kk++;
										if (File.Exists(SourceHTMLFilePath))
										{
											File.Delete(SourceHTMLFilePath);
										}
										continue;
									}

									if ((macOScode >= 18) && (strProductType == "1"))
									{
										try
										{
											using (MagickImage image = new MagickImage(SourceHTMLFilePath))
											{
												string WaterMarkFileName1 = "talsatix.jpg";

												if (image.Width < 500)
												{
													WaterMarkFileName1 = "talsatixS.jpg";
												}
												// Open watermark file and change its opacity
												using (MagickImage image1 = new MagickImage(WaterMarkFileName1))
												{
													image.Composite(image1, (int)image.Width / 2 - (int)image1.Width / 2, (int)image.Height / 2 - (int)image1.Height / 2, CompositeOperator.Over);
													image1.Evaluate(Channels.Alpha, EvaluateOperator.Divide, 4);
												}
												image.Write(SourceHTMLFilePath1);
												if (File.Exists(SourceHTMLFilePath1))
												{
													File.Delete(SourceHTMLFilePath);
													File.Move(SourceHTMLFilePath1, SourceHTMLFilePath);
												}

											}

										}
										catch (Exception exception)
										{
											strExpString = $"{exception} exception caught";
											Log.WriteErrorLog(" " + strExpString + " in VC.Thread41");

											if (File.Exists(SourceHTMLFilePath1))
											{
												File.Delete(SourceHTMLFilePath1);
											}

											if (File.Exists(SourceHTMLFilePath))
											{
												File.Delete(SourceHTMLFilePath);
											}

											FileConversionFlag[iFileCount] = "No";
											ExportedStatusList[iFileCount] = "Failed";
											iFileCount += 1;
											kk++;
											continue;
										}
									}
									
									FileInfo fileInfo5 = new FileInfo(SourceHTMLFilePath);
									string strHTML = string.Empty;
									strHTML = "<html><head><title>Untitled document</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=UTF-8\"><meta name=\"generator\" content=\"SautinSoft PdfFocus\"><style type=\"text/css\">";
									strHTML = strHTML + ".cls_0{font: 53px 'Times New Roman';color:rgb(0,0,255)}</style></head><body><div style = \"position:relative;margin: 0px 0px 0px 0px;padding:0px;border:none;overflow:hidden;";
									strHTML = strHTML + "width:" + (width.ToString()) + "px;height:" + (height.ToString()) + "px;\"><div style=\"position:absolute;border:none;left:0px;top:0px;width:" + (width.ToString()) + "px;height:" + (height.ToString()) + "px;z-index:0;\"><img src = \"" + fileInfo5.Name + "\" width=\"" + (width.ToString()) + "\" height=\"";
									strHTML = strHTML + (height.ToString()) + "\" alt=\"\"></div>";
									if (strProductType == "1")
									{
										strHTML = strHTML + "<div style = \"position:absolute;left:-9px;top:85px;white-space:pre;\" ><span class=\"cls_0\">www.talsatix.com</span></div></div></body></html>";
									}
									else
									{
										strHTML = strHTML + "<div style = \"position:absolute;left:-9px;top:85px;white-space:pre;\" ><span class=\"cls_0\"></span></div></div></body></html>";
									}


									try
									{
										File.WriteAllBytes(HTMLFilePath, Encoding.UTF8.GetBytes(strHTML));
									}
									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread42");
										if (File.Exists(SourceHTMLFilePath1))
										{
											File.Delete(SourceHTMLFilePath1);
										}

										if (File.Exists(SourceHTMLFilePath))
										{
											File.Delete(SourceHTMLFilePath);
										}

										if (File.Exists(HTMLFilePath))
										{
											File.Delete(HTMLFilePath);
										}


										FileConversionFlag[iFileCount] = "No";
										ExportedStatusList[iFileCount] = "Failed";
										iFileCount += 1;
										kk++;
										continue;
									}

									try
									{
										FileConversionFlag[iFileCount] = "Yes";
										iTotFilesConverted++;
									}

									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread44");

									}
								}
								// Same steps as the JPG branch, with PSD output.
								if (iExportType == 10)
								{
									string tempFolder2 = "";
									try
									{
										if (macOScode < 18)
										{
											ProcessStartInfo startInfo = new ProcessStartInfo();
											startInfo.CreateNoWindow = false;
											startInfo.UseShellExecute = false;
											startInfo.FileName = "/usr/local/Cellar/imagemagick/7.0.9-2/bin/convert";
											startInfo.WindowStyle = ProcessWindowStyle.Normal;
											tempFolder2 = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											tempFolder2 = tempFolder2 + "/TalsaTix/JFIFConverter/temp";

											try
											{
												Directory.CreateDirectory(tempFolder2);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread4501");
											}

											var fileInfo = new FileInfo(tempOut);

											string tempCopyPath = tempFolder2 + "/" + fileInfo.Name;

											try
											{
												File.Copy(tempOut, tempCopyPath, true);
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread4502");

											}
											if (!File.Exists(tempCopyPath))
											{
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}


											string strArgs = QuoteArgument(tempCopyPath);

											if (strProductType == "1")
											{
												strArgs = strArgs + " -pointsize 30 -draw \"gravity south fill red text 0,12 'www.talsatix.com'\" ";
											}
											else
											{
												strArgs = strArgs + " ";
											}

											outputFilePath.Replace(" ", "\\ ");

											string tempDesDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
											tempDesDir = tempDesDir + "/99.psd";

											strArgs = strArgs + QuoteArgument(tempDesDir);
											startInfo.Arguments = strArgs;
											try
											{
												using (Process process = Process.Start(startInfo))
												{
													process.WaitForExit();
													if (File.Exists(tempDesDir))
													{
														File.Move(tempDesDir, outputFilePath);
														File.Delete(tempDesDir);
													}
												}
											}
											catch (Exception exception)
											{
												strExpString = $"{exception} exception caught";
												Log.WriteErrorLog(" " + strExpString + " in VC.Thread4503");
												FileConversionFlag[iFileCount] = "No";
												ExportedStatusList[iFileCount] = "Failed";
												iFileCount += 1;
												kk++;
												continue;
											}

											if (Directory.Exists(tempFolder2))
											{
												Directory.Delete(tempFolder2, recursive: true);
											}
										}
										else
										{
											using (MagickImage image = new MagickImage(tempOut))
											{
												image.Write(outputFilePath, MagickFormat.Psd);
											}

										}

									}
									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread45");
										FileConversionFlag[iFileCount] = "No";
										ExportedStatusList[iFileCount] = "Failed";
										iFileCount += 1;
										kk++;
										continue;
									}

									if ((macOScode >= 18) && (strProductType == "1"))
									{
										String tempDesDir = "";
										try
										{
											tempDesDir = SubDirPath + "/" + fileNameNoExtension + "Temp." + strSaveExension.ToLower();
											int Counter = 1;
											while (File.Exists(tempDesDir))
											{
												tempDesDir = SubDirPath + "/" + fileNameNoExtension + "Temp_" + Counter.ToString() + "." + strSaveExension.ToLower();
												Counter = Counter + 1;
											}
											using (MagickImage image = new MagickImage(outputFilePath))
											{
												string WaterMarkFileName1 = "talsatix.jpg";

												if (image.Width < 500)
												{
													WaterMarkFileName1 = "talsatixS.jpg";
												}
												// Open watermark file and change its opacity
												using (MagickImage image1 = new MagickImage(WaterMarkFileName1))
												{
													image.Composite(image1, (int)image.Width / 2 - (int)image1.Width / 2, (int)image.Height / 2 - (int)image1.Height / 2, CompositeOperator.Over);
													image1.Evaluate(Channels.Alpha, EvaluateOperator.Divide, 4);
												}
												image.Write(tempDesDir);
												if (File.Exists(tempDesDir))
												{
													File.Delete(outputFilePath);
													File.Move(tempDesDir, outputFilePath);
												}

											}
											
										}
										catch (Exception exception)
										{
											strExpString = $"{exception} exception caught";
											Log.WriteErrorLog(" " + strExpString + " in VC.Thread46");
											if (File.Exists(outputFilePath))
											{
												File.Delete(outputFilePath);
											}

											if (File.Exists(tempDesDir))
											{
												File.Delete(tempDesDir);
											}

											FileConversionFlag[iFileCount] = "No";
											ExportedStatusList[iFileCount] = "Failed";
											iFileCount += 1;
											kk++;
											continue;
										}
									}

									try
									{
										FileConversionFlag[iFileCount] = "Yes";
										iTotFilesConverted++;
									}

									catch (Exception exception)
									{
										strExpString = $"{exception} exception caught";
										Log.WriteErrorLog(" " + strExpString + " in VC.Thread47");
									}
								}


								// Progress after this file: the third of 4 files gives 75.
								FileProgress = ProgressValue * iFileCountForDispaly;
							}



							catch (Exception exception)
							{
								// An unexpected error here is logged, and the file still gets its
								// final status below.
								strExpString = $"{exception} exception caught";
								Log.WriteErrorLog(" " + strExpString + " in VC.Thread48");
							}

							kk++;

							// A file that reaches this point is marked "aborted" if a stop was
							// requested while it ran, and "Complete" otherwise.
							if (StopFlag)
							{
								ExportedStatusList[iFileCount] = "aborted";
							}
							else
							{
								ExportedStatusList[iFileCount] = "Complete";
							}
							BeginInvokeOnMainThread(() =>
							{
								UpdateExportStatus();
							});
							BeginInvokeOnMainThread(() =>
							{
								UpdateProgressBar();
							});

							Log.WriteLog("File Name: " + o);
							Log.WriteLog("File Converted : " + FileConversionFlag[iFileCount]);

							Log.WriteLog("\n");
							iFileCount += 1;


						}
						catch (Exception exception)
						{
							// Moves both indexes to the next file's position, so the parallel
							// lists stay in step after an error at this level.
							strExpString = $"{exception} exception caught";
							Log.WriteErrorLog(" " + strExpString + " in VC.Thread49");
							iFileCount = iFileCountForDispaly;
							kk = iFileCountForDispaly;
						}
					}

					// Posted after the loop, whether it ran out of files, hit the trial limit or
					// was stopped.
					BeginInvokeOnMainThread(() =>
					{
						UpdateExportStatus();
					});
					BeginInvokeOnMainThread(() =>
					{
						OnExportComplete();
					});
					Log.WriteLog("Destination Path :" + strDestFilePath);
					Log.WriteLog("\n");

					if (StopFlag)
					{
						Log.WriteLog("Conversion aborted.");
					}
					else
					{
						Log.WriteLog("Conversion completed successfully");
					}
					Log.WriteLog("\n");
					Log.WriteLog("----------------------------------------------");
				}

				catch (Exception exception)
				{
					// A failure outside the per-file handling ends the run with the error dialog
					// instead of the normal one.
					BeginInvokeOnMainThread(() =>
					{
						OnExportCompleteInCaseOfError();
					});
					string strErr = $"{exception} exception caught";
					Log.WriteErrorLog(" " + strErr + " in VC.Thread49");

				}

			}
			catch (Exception exception)
			{
				// If even the setup before the loop fails, the normal completion dialog is still
				// posted so the buttons come back.
				BeginInvokeOnMainThread(() =>
				{
					OnExportComplete();
				});
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.Thread50");

			}

		}

		#endregion

		#region Configuration settings--------------
		public void CreateConfigFile(string strFileName)
		{
			// Creates or truncates the named file in the config folder, making the folder first if
			// needed, and writes one encrypted header line.
			try
			{
				if (!Directory.Exists(CONFIGFILEPATH))
				{
					Directory.CreateDirectory(CONFIGFILEPATH);
				}
				FileStream fs = new FileStream(CONFIGFILEPATH + "/" + strFileName, FileMode.Create, FileAccess.ReadWrite);
				StreamWriter sw = new StreamWriter(fs);
				string strEnc = Security.Encrypt((Constants.PRODUCTNAMEDIR + " config File"), Constants.SECURITY_KEY);
				sw.WriteLine(strEnc);
				sw.Close();
				fs.Close();

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in CreateConfigFile func");

			}
		}
		public void AddEntryInToConfigFile(string strData)
		{
			// Appends one entry as its own encrypted line, matching ReadEntryFromConfigFile, which
			// decrypts the file line by line.
			try
			{
				FileStream fs = new FileStream(CONFIGFILENAMEWITHPATH, FileMode.Append, FileAccess.Write);
				StreamWriter sw = new StreamWriter(fs);
				string strEnc = Security.Encrypt(strData, Constants.SECURITY_KEY);
				sw.WriteLine(strEnc);
				sw.Close();
				fs.Close();
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in AddEntryInToConfigFile func");

			}
		}
		public string ReadEntryFromConfigFile(string strFileName, string strDataToRead)
		{
			// Decrypts the file one line at a time and stops at the first line that contains
			// strDataToRead. It returns that line minus its first strDataToRead.Length characters,
			// which is the value when the line starts with the key: "PType:2" read with "PType:"
			// gives "2". It returns "1" when the file is missing or reading fails (after a warning
			// alert), and an empty string when no line matches.
			string strDataReturned = "";
			string _file_path;
			StreamReader _file_reader;

			try
			{
				_file_path = CONFIGFILEPATH + "/" + strFileName;
				if (!File.Exists(_file_path))
				{
					return "1";
				}
				_file_reader = new StreamReader(new FileStream(_file_path, FileMode.Open, FileAccess.Read));
				String strUnencString;
				while ((strUnencString = _file_reader.ReadLine()) != null)
				{
					string strUnEnc = Security.Decrypt(strUnencString, Constants.ENC_DEC_KEY);
					if (strUnEnc.Contains(strDataToRead))
					{
						strDataReturned = strUnEnc.Substring(strDataToRead.Length);
						break;
					}
				}
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in RConfig");

				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Warning,
					MessageText = "ErrorCode008: Error in reading product config file. ",
					Icon = NSImage.ImageNamed(NSImageName.Caution)
				}.RunModal();
				strDataReturned = "1";
			}
			return strDataReturned;
		}

		public int CheckProductType()
		{
			// Returns 3 when the config file is missing, after an alert and with activation shown.
			// It returns 1 or 2 when a "PType:" line has the value "1" or "2", 0 when no such line
			// is found, and 1 on any error. The value is whatever follows the first six characters
			// of the line, the length of "PType:".
			try
			{
				int iStandardEditionFlag = 0; //0 -> Trial; 1 -> Standard; 2 -> License
				if (!File.Exists(CONFIGFILENAMEWITHPATH))
				{
					new NSAlert()
					{
						AlertStyle = NSAlertStyle.Warning,
						MessageText = "Product config file is missing. You have to re-activate your product.",
						Icon = NSImage.ImageNamed(NSImageName.Caution)
					}.RunModal();
					ActLic.Hidden = false;
					ActLic.Enabled = true;
					return 3;
				}
				StreamReader _file_reader = new StreamReader(new FileStream(CONFIGFILENAMEWITHPATH, FileMode.Open, FileAccess.Read));

				String strUnencString;
				while ((strUnencString = _file_reader.ReadLine()) != null)
				{
					string strEnc = Security.Decrypt(strUnencString, Constants.SECURITY_KEY);
					if (strEnc.Contains("PType:"))
					{
						string strData = strEnc.Substring(6);

						if (strData == "1")
						{
							iStandardEditionFlag = 1;
							break;
						}
						else if (strData == "2")
						{
							iStandardEditionFlag = 2;
							break;
						}
					}
				}
				return iStandardEditionFlag;

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in CheckProductType func");

				return 1;

			}
		}
		#endregion


		#region Popwindows----------
		public override void PrepareForSegue(NSStoryboardSegue segue, NSObject sender)
		{
			// For the license dialog, it subscribes to HideActButton. After activation the edition
			// is read again from the config file, and the title and activation button follow it;
			// only edition "2" rebuilds the export popup here. Both dialogs get this controller as
			// Presentor.
			base.PrepareForSegue(segue, sender);

			String strCurrentWindow = segue.Identifier;

			if (strCurrentWindow == "LicModalSegue")
			{
				ActivateLicDlg actLicWindow = segue.DestinationController as ActivateLicDlg;
				actLicWindow.HideActButton += new EventHandler((s, e) =>
				{
					ActLic.Hidden = true;

					strProductType = ReadEntryFromConfigFile(Constants.CONFIGFILE, "PType:");

					if (strProductType == "2")
					{
						ActLic.Enabled = false;
						ActLic.Hidden = true;
						SetWindowTitle(Constants.STANDARD_PRODUCTNAME);
						PopupExportType.RemoveAllItems();
						PopupExportType.AddItem("JPG");
						PopupExportType.AddItem("GIF");
						PopupExportType.AddItem("BMP");
						PopupExportType.AddItem("PNG");
						PopupExportType.AddItem("TIFF");
						PopupExportType.AddItem("PDF");
						PopupExportType.AddItem("DOC");
						PopupExportType.AddItem("DOCX");
						PopupExportType.AddItem("HTML");
					}
					else if (strProductType == "3")
					{
						ActLic.Enabled = false;
						ActLic.Hidden = true;
						SetWindowTitle(Constants.PRO_PRODUCTNAME);
					}
					else
					{
						ActLic.Enabled = true;
						ActLic.Hidden = false;
						SetWindowTitle(Constants.PRODUCTNAMEDEMO);
					}



				});
				actLicWindow.Presentor = this;    //pass a reference to this DialogViewController
			}
			else if (strCurrentWindow == "AbtModalSegue")
			{
				AboutUsDlg aboutUsWindow = segue.DestinationController as AboutUsDlg;
				aboutUsWindow.Presentor = this;    //pass a reference to this DialogViewController
			}



		}

		#endregion

		#region Controls   Events
		partial void AboutUsButtonClick(NSObject sender)
		{
		}
		partial void BackButtonClick(NSObject sender)
		{
			// Moves one tab back from Tab2, Tab3 or Tab4, each in its own try block. Leaving Tab2
			// clears the scanned tree and resets Tab2StopFlag, so the next Next rescans from
			// inputList. Leaving Tab4 sets Next back to "Export" and Stop's title back to "Stop".
			try
			{
				if (TabView.Selected == Tab2)
				{
					var selectedControl = TabView.Item(0);
					TabView.Select(selectedControl);
					BackButton.Enabled = false;
					BackButton.Hidden = true;
					StopButton.Hidden = true;
					NextButton.Enabled = true;
					NextButton.Hidden = false;
					NextButton.Title = "Next";
					Tab2StopButton.Enabled = true;
					Tab2StopFlag = 0;
					nodeTree.NodeList.Clear();
					Tab2OutlineView.ReloadData();
					return;

				}
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.BackButtonClick01 func");
				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Warning,
					Icon = NSImage.ImageNamed(NSImageName.Caution),
					MessageText = strErr
				}.RunModal();
				return;

			}

			try
			{
				if (TabView.Selected == Tab3)
				{
					var selectedControl = TabView.Item(1);
					TabView.Select(selectedControl);
					BackButton.Enabled = true;
					BackButton.Hidden = false;
					StopButton.Hidden = true;
					NextButton.Enabled = true;
					NextButton.Hidden = false;
					NextButton.Title = "Next";
					return;


				}
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.BackButtonClick02 func");
				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Warning,
					Icon = NSImage.ImageNamed(NSImageName.Caution),
					MessageText = strErr
				}.RunModal();
				return;

			}
			try
			{
				if (TabView.Selected == Tab4)
				{
					var selectedControl = TabView.Item(2);
					TabView.Select(selectedControl);
					NextButton.Title = "Export";
					BackButton.Enabled = true;
					BackButton.Hidden = false;
					StopButton.Hidden = true;
					StopButton.Title = "Stop";
					NextButton.Enabled = true;
					NextButton.Hidden = false;

				}
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.BackButtonClick03 func");
				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Warning,
					Icon = NSImage.ImageNamed(NSImageName.Caution),
					MessageText = strErr
				}.RunModal();

			}

		}
		partial void BrowseButtonClick(NSObject sender)
		{
			// Lets the user pick one folder as the destination; a response of 1 is the OK button.
			// On error the desktop becomes the destination again.
			try
			{
				NSOpenPanel openPanel = NSOpenPanel.OpenPanel;
				openPanel.CanChooseFiles = false;
				openPanel.AllowsMultipleSelection = false;
				openPanel.CanChooseDirectories = true;
				if ((openPanel.RunModal()) == 1)
				{
					String s = openPanel.Url.Path;
					if (s != null)
					{
						DestPathField.StringValue = s;
						strDestFilePathTab3 = s;
					}

				}
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in BrowseButtonClick func");
				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Warning,
					MessageText = "Error003: Error occured during destination folder selection. " + strErr + " Desktop has been set as a destination folder.",
					Icon = NSImage.ImageNamed(NSImageName.Caution)
				}.RunModal();
				DestPathField.StringValue = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				strDestFilePathTab3 = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			}
		}
		partial void BuyButtonClick(NSObject sender)
		{
			try
			{
				System.Diagnostics.Process.Start(Constants.BUYURL);
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.BuyBottonClick func");

			}

		}
		partial void HelpButtonClick(NSObject sender)
		{
			try
			{
				System.Diagnostics.Process.Start(Constants.HELPURL);
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.HelpButtonClick func");

			}

		}
		partial void NextButtonClick(NSObject sender)
		{
			#region tab1
			// Advances the wizard from whichever tab is showing. The Tab1 and Tab2 blocks return
			// when they handle a click, so only one step runs per click.
			try
			{
				if (TabView.Selected == Tab1)
				{
					if (Tab1DataSourceObj.Tab1TableList.Count == 0)
					{
						new NSAlert()
						{
							AlertStyle = NSAlertStyle.Warning,
							MessageText = "You have not selected any files or folders.",
							Icon = NSImage.ImageNamed(NSImageName.Caution)
						}.RunModal();
						return;
					}
					// Next stays disabled until the background scan posts EnableNextButton, which
					// it does only for result 0.
					NextButton.Enabled = false;

					Tab2WaitCursor.Hidden = false;
					Tab2ShowBusyCursor();

					var selectedControl = TabView.Item(1);
					TabView.Select(selectedControl);
					BackButton.Enabled = true;
					BackButton.Hidden = false;
					StopButton.Enabled = true;
					StopButton.Hidden = true;
					NextButton.Enabled = false;
					NextButton.Hidden = false;
					NextButton.Title = "Next";

					{
						Tab2WaitMessage2.StringValue = "File(s) scanning is in progress";
						Tab2WaitMessage.StringValue = " ";

						// The scan runs on a BackgroundWorker and only DoWork is hooked; all UI
						// updates reach the main thread from FillDataforTab2 and the DoWork
						// handler.
						BackgroundWorker bkThreadTab1Next = new BackgroundWorker();
						bkThreadTab1Next.DoWork += bkThreadTab1Next_DoWork;
						bkThreadTab1Next.RunWorkerAsync();


					}
					return;

				}
			}
			catch (Exception exception)
			{
				Tab2StopBusyCursor();
				NextButton.Enabled = true;
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.NextButtonClick01 func");
				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Warning,
					Icon = NSImage.ImageNamed(NSImageName.Caution),
					MessageText = strErr
				}.RunModal();
				return;
			}

			#endregion

			#region tab2
			try
			{
				if (TabView.Selected == Tab2)
				{
					// The selection is rebuilt from the tree on every click, so moving back and
					// forth doesn't duplicate entries.
					inputListFin.Clear();
					inputListFinRoot.Clear();
					GetSelectedItems(nodeTree);

					if (inputListFin.Count <= 0)
					{
						new NSAlert()
						{
							AlertStyle = NSAlertStyle.Warning,
							Icon = NSImage.ImageNamed(NSImageName.Caution),
							MessageText = "You have not selected any files or folders."
						}.RunModal();
						return;
					}

					var selectedControl = TabView.Item(2);
					TabView.Select(selectedControl);


					BackButton.Enabled = true;
					BackButton.Hidden = false;
					StopButton.Hidden = true;
					NextButton.Enabled = true;
					NextButton.Hidden = false;
					NextButton.Title = "Export";
					return;
				}
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.NextButtonClick02 func");
				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Warning,
					Icon = NSImage.ImageNamed(NSImageName.Caution),
					MessageText = strErr
				}.RunModal();
				return;
			}
			#endregion

			#region Tab3
			try
			{

				if (TabView.Selected == Tab3)
				{

					// The Tab4 table is cleared and rebound before the destination check.
					Tab4DataSourceObj.Tab4TableList.Clear();

					this.Tab4Table.DataSource = Tab4DataSourceObj;
					this.Tab4Table.Delegate = new Tab4TableDelegate(Tab4DataSourceObj);
					this.Tab4Table.ReloadData();

					if (DestPathField.StringValue.Length == 0)
					{
						new NSAlert()
						{
							AlertStyle = NSAlertStyle.Warning,
							Icon = NSImage.ImageNamed(NSImageName.Caution),
							MessageText = "You have not selected destination path."
						}.RunModal();
						return;
					}

					var selectedControl = TabView.Item(3);
					TabView.Select(selectedControl);

					BackButton.Enabled = false;
					BackButton.Hidden = false;
					StopButton.Hidden = false;
					StopButton.Enabled = true;
					NextButton.Enabled = false;
					NextButton.Hidden = true;

					iFileCount = 0;
					Tab4ProgressBar.DoubleValue = 0;
					Tab4FileCount.DoubleValue = 0;
					Tab4StatusText.StringValue = "";

					IntermediateProgress = 0;
					//Determine export file type
					GetSelectedExportType();
					StopFlag = false;


					// The run folder is named by the 16th entry of the current culture's date and
					// time formats, so its exact text depends on the locale.
					string[] formats = DateTime.Now.GetDateTimeFormats();
					strDestFilePath = strDestFilePathTab3 + "/" + formats[15];

					try
					{
						System.IO.Directory.CreateDirectory(strDestFilePath);
					}
					catch (Exception exception)
					{
						string strErr = $"{exception} exception caught";
						Log.WriteErrorLog(" " + strErr + " in VC.NextButtonClick03 func");
						// If the timestamp folder can't be created, the export writes straight
						// into the chosen destination.
						strDestFilePath = strDestFilePathTab3;
					}

					strDestFilePathForDisplay = strDestFilePath;
					// The close button stays hidden until the worker posts a completion handler.
					HideXButton();

					BackgroundWorker bkThreadTab4Next = new BackgroundWorker();
					bkThreadTab4Next.DoWork += bkThreadTab4Next_DoWork;
					bkThreadTab4Next.RunWorkerAsync();

				}
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.NextButtonClick04 func");
				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Warning,
					Icon = NSImage.ImageNamed(NSImageName.Caution),
					MessageText = strErr
				}.RunModal();
			}

			#endregion

		}
		partial void StopButtonClick(NSObject sender)
		{
			try
			{
				// One button serves two roles, chosen by its title. "Stop" asks for confirmation
				// and sets StopFlag, which the worker checks before the next file. After
				// completion the title is "Show Report", and a click opens SavingLog.txt.
				if (StopButton.Title == "Stop")
				{
					NSAlert alert = new NSAlert()
					{
						AlertStyle = NSAlertStyle.Informational,
						InformativeText = "Are you sure, you want to stop ?",
						Icon = NSImage.ImageNamed(NSImageName.Caution),
						MessageText = "Aborted"
					};


					alert.AddButton("Ok");
					alert.AddButton("Cancel");
					var a = alert.RunModal();

					if (a == 1000)
					{
						StopFlag = true;

					}
				}
				else if (StopButton.Title == "Show Report")
				{
					String strDestFilePath1 = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
					strDestFilePath1 = strDestFilePath1 + "/TalsaTix/JFIFConverter/SavingLog.txt";

					System.Diagnostics.Process.Start(strDestFilePath1);
				}

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.T4StopButtonClick func");

			}

		}
		partial void SuportBottonClick(NSObject sender)
		{
			try
			{
				System.Diagnostics.Process.Start(Constants.SUPPORTURL);
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.SuportBottonClick func");

			}

		}
		partial void Tab1AddFilesClick(NSObject sender)
		{
			try
			{
				// Adds the chosen .jfif, .jpg and .jpeg files to inputList and as rows of the Tab1
				// table, skipping paths already listed. The table is then rebound and reloaded.
				NSOpenPanel openPanel = NSOpenPanel.OpenPanel;
				openPanel.CanChooseFiles = true;
				openPanel.AllowsMultipleSelection = true;
				openPanel.CanChooseDirectories = false;
				openPanel.AllowedFileTypes = new string[] { "jfif", "jpg", "jpeg" };
				if ((openPanel.RunModal()) == 1)
				{
					var urls = openPanel.Urls;
					int iFilterFlag = 0;
					foreach (var url in urls)
					{
						string fName = url.Path;


						if (!FindFileInInputList(fName))
						{
							inputList.Add(fName);
							Tab1DataSourceObj.Tab1TableList.Add(new Tab1Table(fName));
						}



					}
					if (iFilterFlag == 1)
					{
						new NSAlert()
						{
							AlertStyle = NSAlertStyle.Warning,
							Icon = NSImage.ImageNamed(NSImageName.Caution),
							MessageText = "Please add valid jfif/jpg file."
						}.RunModal();

					}
					this.Tab1Table.DataSource = Tab1DataSourceObj;
					this.Tab1Table.Delegate = new Tab1TableDelegate(Tab1DataSourceObj);
					this.Tab1Table.ReloadData();


				}
			}
			catch (NullReferenceException exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.Tab1AddFilesClick01 func");
				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Warning,
					Icon = NSImage.ImageNamed(NSImageName.Caution),
					MessageText = strErr
				}.RunModal();
			}
			catch (ArgumentNullException exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.Tab1AddFilesClick02 func");
				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Warning,
					Icon = NSImage.ImageNamed(NSImageName.Caution),
					MessageText = strErr
				}.RunModal();
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.Tab1AddFilesClick03 func");
				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Warning,
					Icon = NSImage.ImageNamed(NSImageName.Caution),
					MessageText = strErr
				}.RunModal();
			}
		}
		partial void Tab1AddFolderClick(NSObject sender)
		{
			try
			{
				// Folders go into inputList with "_D" appended, which FillDataforTab2 strips to
				// tell folders from files; the table row shows the plain path. The duplicate check
				// uses the tagged form.
				NSOpenPanel openPanel = NSOpenPanel.OpenPanel;
				openPanel.CanChooseFiles = false;
				openPanel.AllowsMultipleSelection = true;
				openPanel.CanChooseDirectories = true;
				if ((openPanel.RunModal()) == 1)
				{
					foreach (var url in openPanel.Urls)
					{
						string fName = url.Path;
						string fName1 = fName;

						fName = fName + "_D";

						if (!FindFileInInputList(fName))
						{
							inputList.Add(fName);
							Tab1DataSourceObj.Tab1TableList.Add(new Tab1Table(fName1));
						}

					}
					this.Tab1Table.DataSource = Tab1DataSourceObj;
					this.Tab1Table.Delegate = new Tab1TableDelegate(Tab1DataSourceObj);
					this.Tab1Table.ReloadData();
				}
			}
			catch (NullReferenceException exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.Tab1AddFolderClick01 func");
				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Warning,
					MessageText = strErr,
					Icon = NSImage.ImageNamed(NSImageName.Caution)
				}.RunModal();
			}
			catch (ArgumentNullException exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.Tab1AddFolderClick02 func");
				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Warning,
					MessageText = strErr,
					Icon = NSImage.ImageNamed(NSImageName.Caution)
				}.RunModal();
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.Tab1AddFolderClick03 func");
				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Warning,
					MessageText = strErr,
					Icon = NSImage.ImageNamed(NSImageName.Caution)
				}.RunModal();
			}
		}
		partial void Tab1RemoveAllClick(NSObject sender)
		{
			try
			{
				// Clears the table rows and inputList together, because the two must stay aligned
				// by index.
				Tab1DataSourceObj.Tab1TableList.Clear();
				this.Tab1Table.DataSource = Tab1DataSourceObj;
				this.Tab1Table.Delegate = new Tab1TableDelegate(Tab1DataSourceObj);
				this.Tab1Table.ReloadData();

				inputList.Clear();

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.Tab1RemoveAllClick func");
				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Warning,
					MessageText = strErr,
					Icon = NSImage.ImageNamed(NSImageName.Caution)
				}.RunModal();
			}
		}
		partial void Tab1RemoveClick(NSObject sender)
		{
			try
			{
				// Removes the selected rows from inputList and from the table list together. The
				// index set yields indexes in ascending order, and each removal shifts the later
				// rows down by one, hence e1 - Val. Selecting rows 1 and 3 removes index 1 and
				// then index 2, which is the old row 3.
				NSIndexSet rows = this.Tab1Table.SelectedRows;
				if (rows.Count == 0)
				{
					new NSAlert()
					{
						AlertStyle = NSAlertStyle.Warning,
						MessageText = "You have not selected any files or folders.",
						Icon = NSImage.ImageNamed(NSImageName.Caution)
					}.RunModal();
					return;
				}
				int Val = 0;
				foreach (var a in rows)
				{
					int e1 = (int)a;

					inputList.RemoveAt(e1 - Val);
					Tab1DataSourceObj.Tab1TableList.RemoveAt(e1 - Val);
					Val++;
				}
				this.Tab1Table.DataSource = Tab1DataSourceObj;
				this.Tab1Table.Delegate = new Tab1TableDelegate(Tab1DataSourceObj);
				this.Tab1Table.ReloadData();
			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " in VC.Tab1RemoveClick func");
				new NSAlert()
				{
					AlertStyle = NSAlertStyle.Warning,
					MessageText = strErr,
					Icon = NSImage.ImageNamed(NSImageName.Caution)
				}.RunModal();
			}
		}
		#endregion

		#region Tab 2 Events-------

		partial void Tab2StopButtonClick(NSObject sender)
		{
			// Confirming sets Tab2StopFlag to 1. The scan worker sees it at its next check, per
			// input entry or per file, and Tab2UIStatusUpdatePostScan then reports the scan as
			// aborted.
			NSAlert alert = new NSAlert()
			{
				AlertStyle = NSAlertStyle.Informational,
				InformativeText = "Are you sure, you want to stop ?",
				Icon = NSImage.ImageNamed(NSImageName.Caution),
				MessageText = "Aborted"
			};


			alert.AddButton("Ok");
			alert.AddButton("Cancel");
			var a = alert.RunModal();

			if (a == 1000)
			{
				Tab2StopFlag = 1;

			}




		}


		#endregion
	}
}
