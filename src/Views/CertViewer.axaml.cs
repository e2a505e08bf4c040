/*
 * Shows a certificate as readable text in its own window and lets the user save it to disk. The
 * constructor converts the .NET certificate to a BouncyCastle one to get its text dump and keeps
 * the original for saving. The save handler writes the original's raw bytes through the platform
 * file picker and reports the outcome in a MessageDialog.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using SolviDor.Logging;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using Org.BouncyCastle.Security;

namespace ASignClientAvalonia.Views
{
    public partial class CertViewer : Window
    {
        private X509Certificate2 cert;

        public CertViewer()
        {
            InitializeComponent();
        }

        public CertViewer(string title, X509Certificate2 cert)
        {
            InitializeComponent();

            // Minimizing this window closes it instead.
            PropertyChanged += (_, e) =>
            {
                if (e.Property == WindowStateProperty && (WindowState)e.NewValue! == WindowState.Minimized)
                {
                    Close();
                }
            };

            Title = title;
            this.cert = cert;

            var bcCert = DotNetUtilities.FromX509Certificate(cert);
            CertificateText.Text = bcCert.ToString();
        }

        public async void SaveClickHandler(object sender, RoutedEventArgs args)
        {
            var storageProvider = TopLevel.GetTopLevel(this).StorageProvider;

            var file = await storageProvider.SaveFilePickerAsync(new FilePickerSaveOptions
            {
                Title = Localization.Assets.Resources.SaveCert,
                FileTypeChoices = new[] { CertificateFileType }
            });

            // A cancelled picker returns null, and then nothing is written or shown.
            if (file != null)
            {
                var msg = Localization.Assets.Resources.SavedCertFile;

                try
                {
                    using (var stream = await file.OpenWriteAsync())
                    {
                        // RawData is the DER encoding, so the .cer or .crt file holds binary DER
                        // rather than PEM text.
                        stream.Write(cert.RawData, 0, cert.RawData.Length);
                    }
                }
                catch (Exception x)
                {
                    MetaLogging.Instance().LogError("Exception saving file", x);
                    // On failure the error is logged and the success message is swapped for the
                    // failure one. The dialog below is shown in either case.
                    msg = Localization.Assets.Resources.SaveCertFileFailed;
                }

                await new MessageDialog(Localization.Assets.Resources.SaveCert, msg).ShowDialog(this);
            }
        }

        public void CloseClickHandler(object sender, RoutedEventArgs args)
        {
            Close();
        }

        public static FilePickerFileType CertificateFileType { get; } = new(Localization.Assets.Resources.Certificate)
        {
            Patterns = new[] { "*.cer", "*.crt" }
        };
    }
}
