/*
 * Lets the user pick a certificate file and then shows it. The open handler asks the window's
 * storage provider for a file, reads the first one into memory and loads it as an X.509
 * certificate. It then opens a viewer dialog titled with the file name. If reading or loading
 * fails, the exception is logged and a message dialog reports the failure instead.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using SolviDor.Logging;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;

namespace ASignClientAvalonia.Views
{
    public partial class MainView : UserControl
    {
        public MainView()
        {
            InitializeComponent();
        }

        public async void OpenClickHandler(object sender, RoutedEventArgs args)
        {
            // The handler assumes this control is hosted in a Window; otherwise the cast throws.
            var window = (Window)TopLevel.GetTopLevel(this);

            var files = await window.StorageProvider.OpenFilePickerAsync(new FilePickerOpenOptions
            {
                Title = Localization.Assets.Resources.Open,
                FileTypeFilter = new[] { CertViewer.CertificateFileType }
            });

            // No file means the picker was cancelled.
            if (files.Count == 0)
            {
                return;
            }

            X509Certificate2 cert;
            try
            {
                using (var stream = await files[0].OpenReadAsync())
                {
                    // The stream is copied into a byte array because the loader takes the whole
                    // encoded certificate at once.
                    using (var memory = new MemoryStream())
                    {
                        await stream.CopyToAsync(memory);
                        cert = X509CertificateLoader.LoadCertificate(memory.ToArray());
                    }
                }
            }
            catch (Exception x)
            {
                MetaLogging.Instance().LogError("Exception opening file", x);
                await new MessageDialog(Localization.Assets.Resources.Open,
                    Localization.Assets.Resources.OpenCertFileFailed).ShowDialog(window);
                return;
            }

            await new CertViewer(files[0].Name, cert).ShowDialog(window);
        }
    }
}
