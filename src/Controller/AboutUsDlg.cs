/*
 * Fills the about dialog's labels from Constants when it appears, opens the product web, support
 * and purchase pages from three link actions, and closes itself through the controller that
 * presented it. The presenting controller must assign Presentor before the OK button is used,
 * because dismissal goes through it. Failures while setting up or opening a link go to the error
 * log and are not shown to the user.
 */
using System;
using AppKit;
using Foundation;

namespace HEICConverter
{
    public partial class AboutUsDlg : NSViewController
    {
        NSViewController _presentor;
        /// <summary>
        /// Set by the presenting controller. OkButtonClick calls DismissViewController on it, so a
        /// null value there throws.
        /// </summary>
        public NSViewController Presentor
        {
            get
            {
                return _presentor;
            }
            set
            {
                _presentor = value;
            }
        }

        #region Constructors

        // Called when created from unmanaged code
        public AboutUsDlg(IntPtr handle) : base(handle)
        {
        }

        #endregion

        public override void ViewWillAppear()
        {
            base.ViewWillAppear();
            try
            {
                ProdNameLabelText.StringValue =Constants.PRODUCTNAMEFORIMAGE1;

                Text1.StringValue = Constants.ABOUTUS_VERSION;
                Text2.StringValue = Constants.ABOUTUS_COPYRIGHT;
                // With the close button hidden, the dialog is closed through OkButtonClick and its
                // presenter. If View.Window is null at this point, the exception is caught and
                // logged.
                View.Window.StandardWindowButton(NSWindowButton.CloseButton).Hidden = true;
            }
            catch (Exception e)
            {
                string strError = String.Format("{0} exception caught", e);
                Log.WriteErrorLog(" " + strError + " in AboutUsDlg.ViewWillAppear");
            }
        }
        public override void ViewWillDisappear()
        {
            base.ViewWillDisappear();
        }

        partial void AboutBoxURL1(NSObject sender)
        {
            try
            {
                // Process.Start is given the URL itself. Any failure to launch it is caught and
                // logged, and the dialog stays open.
                System.Diagnostics.Process.Start(Constants.WEBSITE);
            }
            catch (Exception e)
            {
                string strError = String.Format("{0} exception caught", e);
                Log.WriteErrorLog(" " + strError + " in AUD.001 func");
            }
        }

        partial void AboutBoxURL2(NSObject sender)
        {
            try
            {
                System.Diagnostics.Process.Start(Constants.SUPPORTURL);
            }
            catch (Exception e)
            {
                string strError = String.Format("{0} exception caught", e);
                Log.WriteErrorLog(" " + strError + " in AUD.001 func");
            }
        }

        partial void AboutBoxURL3(NSObject sender)
        {
            try
            {
                System.Diagnostics.Process.Start(Constants.BUYURL);
            }
            catch (Exception e)
            {
                string strError = String.Format("{0} exception caught", e);
                Log.WriteErrorLog(" " + strError + " in AUD.001 func");
            }
        }

        partial void OkButtonClick(NSObject sender)
        {
            Presentor.DismissViewController(this);
        }
    }
}
