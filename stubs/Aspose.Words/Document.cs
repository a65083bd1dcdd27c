// Stand-in for Aspose.Words (a paid library that NuGet here does not serve): only what the
// program calls. A Document reads the HTML page that the DOC and DOCX exports build (its
// picture and its text, in order) and saves it as DOCX through DocumentFormat.OpenXml, or as
// an RTF document for DOC, since no served package writes Word 97 binary files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Aspose.Words.Saving;

namespace Aspose.Words.Saving
{
	public enum SaveFormat { Doc, Docx }
}

namespace Aspose.Words
{
	/// <summary>No licence is ever accepted.</summary>
	public class License
	{
		public void SetLicense(Stream stream)
		{
			throw new InvalidOperationException("The Aspose.Words stand-in accepts no licence.");
		}
	}

	public class Document
	{
		class Picture
		{
			public string Source;
			public int Width;
			public int Height;
		}

		// The page's pictures (Picture) and texts (string), in order.
		readonly List<object> content = new List<object>();

		/// <summary>Reads an HTML page from the start of the stream.</summary>
		public Document(Stream stream)
		{
			stream.Position = 0;
			string html = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
			int body = html.IndexOf("<body", StringComparison.OrdinalIgnoreCase);
			// Only img tags and the text between tags are kept, each text run becoming its own
			// paragraph; every other tag, with its formatting, tables and links, is dropped,
			// whereas Aspose.Words imports the page's structure and formatting.
			foreach (Match token in Regex.Matches(html.Substring(Math.Max(body, 0)), @"<[^>]*>|[^<]+"))
			{
				if (token.Value.StartsWith("<img", StringComparison.OrdinalIgnoreCase))
				{
					var attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
					foreach (Match attribute in Regex.Matches(token.Value, @"(\w+)\s*=\s*""([^""]*)"""))
						attributes[attribute.Groups[1].Value] = attribute.Groups[2].Value;
					// An img tag without double-quoted src, width and height attributes throws
					// here, and width and height must be whole numbers; Aspose.Words loads such
					// images and takes their size from the picture itself.
					content.Add(new Picture
					{
						Source = WebUtility.HtmlDecode(attributes["src"]),
						Width = int.Parse(attributes["width"]),
						Height = int.Parse(attributes["height"]),
					});
				}
				else if (!token.Value.StartsWith("<") && token.Value.Trim().Length > 0)
				{
					content.Add(WebUtility.HtmlDecode(token.Value.Trim()));
				}
			}
		}

		public void Save(string fileName, SaveFormat saveFormat)
		{
			if (saveFormat == SaveFormat.Docx)
				SaveDocx(fileName);
			else
				File.WriteAllText(fileName, Rtf(), Encoding.ASCII);
		}

		void SaveDocx(string fileName)
		{
			using (var package = WordprocessingDocument.Create(fileName, WordprocessingDocumentType.Document))
			{
				MainDocumentPart main = package.AddMainDocumentPart();
				var body = new Body();
				int number = 0;
				foreach (object item in content)
				{
					if (item is Picture picture)
					{
						ImagePart image = main.AddImagePart(ImagePartType.Png);
						using (FileStream data = File.OpenRead(picture.Source))
							image.FeedData(data);
						number++;
						long cx = picture.Width * 9525L, cy = picture.Height * 9525L;
						body.Append(new Paragraph(new Run(new Drawing(
							"<w:drawing xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"" +
							" xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\"" +
							" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"" +
							" xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"" +
							" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">" +
							$"<wp:inline><wp:extent cx=\"{cx}\" cy=\"{cy}\"/><wp:docPr id=\"{number}\" name=\"Picture {number}\"/>" +
							"<a:graphic><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><pic:pic>" +
							$"<pic:nvPicPr><pic:cNvPr id=\"{number}\" name=\"{WebUtility.HtmlEncode(Path.GetFileName(picture.Source))}\"/><pic:cNvPicPr/></pic:nvPicPr>" +
							$"<pic:blipFill><a:blip r:embed=\"{main.GetIdOfPart(image)}\"/><a:stretch><a:fillRect/></a:stretch></pic:blipFill>" +
							$"<pic:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"{cx}\" cy=\"{cy}\"/></a:xfrm><a:prstGeom prst=\"rect\"/></pic:spPr>" +
							"</pic:pic></a:graphicData></a:graphic></wp:inline></w:drawing>"))));
					}
					else
					{
						body.Append(new Paragraph(new Run(new Text((string)item))));
					}
				}
				main.Document = new DocumentFormat.OpenXml.Wordprocessing.Document(body);
			}
		}

		string Rtf()
		{
			var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Times New Roman;}}" + "\n");
			foreach (object item in content)
			{
				if (item is Picture picture)
				{
					rtf.Append($@"{{\pict\pngblip\picw{picture.Width}\pich{picture.Height}\picwgoal{picture.Width * 15}\pichgoal{picture.Height * 15}" + "\n");
					rtf.Append(BitConverter.ToString(File.ReadAllBytes(picture.Source)).Replace("-", "").ToLowerInvariant());
					rtf.Append("}\\par\n");
				}
				else
				{
					foreach (char c in (string)item)
						rtf.Append(c == '\\' || c == '{' || c == '}' ? "\\" + c : c > 127 ? $"\\u{(int)c}?" : c.ToString());
					rtf.Append("\\par\n");
				}
			}
			return rtf.Append("}").ToString();
		}
	}
}
