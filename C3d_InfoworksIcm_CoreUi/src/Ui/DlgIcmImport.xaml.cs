/*
 * Code-behind for a dialog bound to the object passed in, whose Cancel and Import buttons only
 * close the window. Pressing F5, Left and Right together in its canvas moves an image off to the
 * left and then starts or stops a DispatcherTimer. While the timer runs, each 20 ms tick shifts
 * the image right by eeSpeed until it passes 600 px. At that point the tick handler stops its own
 * timer and clears eePlaying.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace C3d_InfoworksIcm_CoreUi.Ui
{
    public partial class DlgIcmImport
    {
        public DlgIcmImport(object vm)
        {
            InitializeComponent();
            DataContext = vm;
        }

        #region Buttons

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void BtnImport_Click(object sender, RoutedEventArgs e)
        {
            // No import happens in this handler; it only closes the window.
            Close();
        }
        #endregion

        #region EasterEggs
        private bool eePlaying;
        private double eeStopCnt;
        private double eeSpeed = 16;

        DispatcherTimer eeTimer = new DispatcherTimer();
        private double eeImg1Moved;
        private double eeImg2Moved;
        
        private void EasterEggCanvas_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.F5) && Keyboard.IsKeyDown(Key.Left) && Keyboard.IsKeyDown(Key.Right))
            {
                EeSetDefaults();

                if (!eePlaying)
                {
                    eePlaying = true;
                    // A new timer is made on each start, so eeTimer always refers to the latest
                    // one.
                    eeTimer = new DispatcherTimer();
                    eeTimer.Tick += EeTimerEvent1;
                    eeTimer.Interval = TimeSpan.FromMilliseconds(20);
                    eeTimer.Start();
                }
                else
                {
                    eePlaying = false;
                    eeTimer.Stop();
                }
            }
        }

        private void EeTimerEvent1(object sender, EventArgs e)
        {
            // Once the image is past 600 px from the left, its timer stops.
            if (Canvas.GetLeft(ImgEasterEgg1) > 600)
            {
                // The timer that ticked is stopped, which may be an earlier one than eeTimer.
                ((DispatcherTimer)sender).Tick -= EeTimerEvent1;
                ((DispatcherTimer)sender).Stop();
                eePlaying = false;
                return;
            }

            eeImg1Moved = Canvas.GetLeft(ImgEasterEgg1) + eeSpeed;
            // eeSpeed is always 10 here, because EeSetDefaults runs before any timer starts; from
            // -2500 the image reaches 610 after 311 ticks.
            Canvas.SetLeft(ImgEasterEgg1, Canvas.GetLeft(ImgEasterEgg1) + eeSpeed);
        }

        private void EeSetDefaults()
        {
            eeSpeed = 10;
            eeStopCnt = 0;
            eeImg1Moved = 0;
            eeImg2Moved = 0;

            EasterEggCanvas1.Visibility = Visibility.Visible;
            Canvas.SetTop(ImgEasterEgg1, 25);
            Canvas.SetLeft(ImgEasterEgg1, -2500);
            Canvas.SetRight(ImgEasterEgg1, 600);
        }
        #endregion
    }
}
