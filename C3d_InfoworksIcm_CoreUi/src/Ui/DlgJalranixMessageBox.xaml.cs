/*
 * Builds a message box window at runtime: the constructor sets the title, icon and texts, then
 * adds one styled button for each requested result to GdOptions. Each button carries its result in
 * its DataContext. Clicking a button stores that result in Result and closes the window, and
 * Window_Closing refuses any close while Result is still None.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using C3d_InfoworksIcm_CoreUi.Localization;
using static C3d_InfoworksIcm_CoreUi.UiControls.JalranixMessageBox;

namespace C3d_InfoworksIcm_CoreUi.Ui;

    public partial class DlgJalranixMessageBox
    {
        #region Properties

        public JalranixMessageBoxResults Result { get; set; }

        #endregion

        #region Constructor

        public DlgJalranixMessageBox(
            JalranixMessageBoxImages image,
            string applicationName,
            string primaryMessage,
            string secondaryMessage,
            IEnumerable<JalranixMessageBoxResults> resultOptions,
            JalranixMessageBoxResults defaultResult,
            JalranixMessageBoxResults cancelResult)
        {
            InitializeComponent();
            Title = string.Format(Translation.Title, applicationName);
            // None marks that no button has been pressed yet; Window_Closing relies on it.
            Result = JalranixMessageBoxResults.None;
            // The enum name of image is placed between the prefix and the size suffix to form the
            // resource name.
            ImgMain.Source = GetImage("MessageBoxIcon_" + image + "_96x96");
            TbMainText.Text = primaryMessage;
            TbSecondaryText.Text = secondaryMessage;

            var options = resultOptions.ToList();
            var okCancelAsDefault =
                options.Count == 2 && options.Contains(JalranixMessageBoxResults.OK) &&
                options.Contains(JalranixMessageBoxResults.Cancel);
            var yesNoAsDefault =
                options.Count == 2 && options.Contains(JalranixMessageBoxResults.Yes) &&
                options.Contains(JalranixMessageBoxResults.No);
            var okAsDefault = options.Count == 1 && options.Contains(JalranixMessageBoxResults.OK);

            foreach (var option in options)
            {
                var btn = new Button { DataContext = option };
                switch (option)
                {
                    case JalranixMessageBoxResults.OK:
                        btn.Content = Translation.LabelOk;
                        break;
                    case JalranixMessageBoxResults.Cancel:
                        btn.Content = Translation.LabelCancel;
                        btn.IsCancel = true;
                        break;
                    case JalranixMessageBoxResults.Yes:
                        btn.Content = Translation.LabelYes;
                        break;
                    case JalranixMessageBoxResults.No:
                        btn.Content = Translation.LabelNo;
                        break;
                    default:
                        // Any other result value, None included, has no label and aborts
                        // construction.
                        throw new ArgumentOutOfRangeException();
                }

                // An explicit defaultResult wins; otherwise a lone OK, the OK of an OK/Cancel
                // pair, or the Yes of a Yes/No pair becomes the Enter button.
                btn.IsDefault = defaultResult != JalranixMessageBoxResults.None
                    ? option == defaultResult
                    : okAsDefault || (okCancelAsDefault && option == JalranixMessageBoxResults.OK) ||
                      (yesNoAsDefault && option == JalranixMessageBoxResults.Yes);
                // This overrides the IsCancel set in the switch. With cancelResult None, a lone OK
                // is also the Escape button, Cancel takes Escape for OK/Cancel and No for Yes/No;
                // for other sets, such as Yes, No and Cancel together, no button responds to
                // Escape.
                btn.IsCancel = cancelResult != JalranixMessageBoxResults.None
                    ? option == cancelResult
                    : okAsDefault || (okCancelAsDefault && option == JalranixMessageBoxResults.Cancel) ||
                      (yesNoAsDefault && option == JalranixMessageBoxResults.No);
                btn.Style = FindResource("MessageBoxButton") as Style;
                btn.Click += Btn_Click;
                GdOptions.Children.Add(btn);
            }
        }

        #endregion

        #region Events handlers

        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            if (!(sender is Button btn) || !(btn.DataContext is JalranixMessageBoxResults result))
                return;

            Result = result;
            Close();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads a PNG from this assembly's Resources folder via a pack URI; any exception yields
        /// null, so the window shows no icon instead of failing.
        /// </summary>
        private BitmapImage GetImage([System.ComponentModel.Localizable(false)] string imageName)
        {
            try
            {
                return new BitmapImage(
                    new Uri("pack://application:,,,/" + typeof(DlgJalranixMessageBox).Assembly.GetName().Name +
                            ";component/Resources/" + imageName + ".png"));
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Blocks closing from the title bar or Alt+F4 until a button has set Result.
            if (Result == JalranixMessageBoxResults.None)
                e.Cancel = true;
        }
    }
