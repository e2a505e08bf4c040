/*
 * Tests the certificate viewer window with a self-signed RSA certificate made on the fly. The
 * viewer must use the file name as its title, show the subject in its text box, and hide when
 * closed or minimized.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ASignClientAvalonia.Views;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Xunit;

namespace ASignClientAvalonia.Tests
{
    public class CertViewerTests
    {
        private static CertViewer ShowViewer()
        {
            using (var key = RSA.Create(2048))
            {
                var request = new CertificateRequest("CN=Viewer Test", key, HashAlgorithmName.SHA256,
                    RSASignaturePadding.Pkcs1);
                // The certificate is valid from now for one day, and its subject is what the first
                // test looks for in the viewer's text.
                var viewer = new CertViewer("test.cer",
                    request.CreateSelfSigned(DateTimeOffset.Now, DateTimeOffset.Now.AddDays(1)));
                viewer.Show();
                return viewer;
            }
        }

        [AvaloniaFact]
        public void ShowsDetailsUnderTitleAndCloseCloses()
        {
            var viewer = ShowViewer();
            Assert.Equal("test.cer", viewer.Title);
            Assert.Contains("CN=Viewer Test", viewer.FindControl<TextBox>("CertificateText").Text);

            viewer.CloseClickHandler(null, null);
            Assert.False(viewer.IsVisible);
        }

        [AvaloniaFact]
        public void MinimizingCloses()
        {
            var viewer = ShowViewer();
            // Setting only the window state, with no close call, must hide the viewer.
            viewer.WindowState = WindowState.Minimized;
            Assert.False(viewer.IsVisible);
        }
    }
}
