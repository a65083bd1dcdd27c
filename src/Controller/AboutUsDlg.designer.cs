using Foundation;

namespace HEICConverter
{
    [Register("AboutUsDlg")]
    partial class AboutUsDlg
    {
        [Outlet]
        AppKit.NSTextField ProdNameLabelText { get; set; }

        [Outlet]
        AppKit.NSTextField Text1 { get; set; }

        [Outlet]
        AppKit.NSTextField Text2 { get; set; }

        [Outlet]
        AppKit.NSTextField Text3 { get; set; }

        [Action("AboutBoxURL1:")]
        partial void AboutBoxURL1(Foundation.NSObject sender);

        [Action("AboutBoxURL2:")]
        partial void AboutBoxURL2(Foundation.NSObject sender);

        [Action("AboutBoxURL3:")]
        partial void AboutBoxURL3(Foundation.NSObject sender);

        [Action("OkButtonClick:")]
        partial void OkButtonClick(Foundation.NSObject sender);

        void ReleaseDesignerOutlets()
        {
            if (ProdNameLabelText != null)
            {
                ProdNameLabelText.Dispose();
                ProdNameLabelText = null;
            }

            if (Text1 != null)
            {
                Text1.Dispose();
                Text1 = null;
            }

            if (Text2 != null)
            {
                Text2.Dispose();
                Text2 = null;
            }

            if (Text3 != null)
            {
                Text3.Dispose();
                Text3 = null;
            }
        }
    }
}
