/*
 * Shows a busy spinner of nine ellipses laid on a circle, which appears only after a startup delay
 * and then turns in fixed steps. One DispatcherTimer serves both phases: it first fires once after
 * StartupDelay milliseconds, then is rewired to tick at a rate derived from RotationsPerMinute,
 * turning SpinnerRotate by 36 degrees per tick. Becoming visible restarts the delay, while
 * becoming hidden or unloading stops the timer and sets Opacity to 0.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using System.Windows.Threading;

namespace DorraLor.FpReport.Wpf.CC
{
    /// <summary>
    /// Interaction logic for CircularProgressBar.xaml
    /// </summary>
    public partial class CircularProgressBar : System.Windows.Controls.UserControl
    {
        #region Fileds

        /// <summary>
        /// Shared by the delay phase and the spinning phase; which handler is attached to Tick
        /// decides the phase.
        /// </summary>
        private readonly DispatcherTimer animationTimer;
        public static readonly DependencyProperty StartupDelayProperty =
            DependencyProperty.Register("StartupDelay", typeof(Int32), typeof(CircularProgressBar), new PropertyMetadata(1000));
        public static readonly DependencyProperty RotationsPerMinuteProperty =
            DependencyProperty.Register("RotationsPerMinute", typeof(Double), typeof(CircularProgressBar), new PropertyMetadata(60D));

        #endregion Fileds

        #region Constructor

        public CircularProgressBar()
        {
            this.InitializeComponent();
            this.animationTimer = new DispatcherTimer(DispatcherPriority.Normal, this.Dispatcher);
            this.StartDelay();
        }
        #endregion Constructor

        #region Events Handler

        public Int32 StartupDelay
        {
            get { return (Int32)GetValue(StartupDelayProperty); }
            set { SetValue(StartupDelayProperty, value); }
        }

        public Double RotationsPerMinute
        {
            get { return (Double)GetValue(RotationsPerMinuteProperty); }
            set { SetValue(RotationsPerMinuteProperty, value); }
        }

        private void StartDelay()
        {

            this.animationTimer.Interval = new TimeSpan(0, 0, 0, 0, this.StartupDelay);
            this.animationTimer.Tick += this.StartSpinning;
            this.animationTimer.Start();
        }

        private void StartSpinning(object sender, EventArgs e)
        {
            // Stopping and detaching first makes the delay tick fire only once before the timer is
            // reused for spinning.
            this.animationTimer.Stop();
            this.animationTimer.Tick -= this.StartSpinning;
            // With the default 60 rotations per minute the interval is 6000 / 60 = 100 ms, and ten
            // 36-degree ticks make one turn in 1000 ms, so the rate matches; the result is
            // truncated to whole milliseconds.
            this.animationTimer.Interval = new TimeSpan(0, 0, 0, 0, (int)(6000 / this.RotationsPerMinute));
            this.animationTimer.Tick += this.HandleAnimationTick;
            this.animationTimer.Start();
            this.Opacity = 1;
        }
        private void StopSpinning()
        {
            this.animationTimer.Stop();
            this.animationTimer.Tick -= this.HandleAnimationTick;
            this.Opacity = 0;
        }

        private void HandleAnimationTick(object sender, EventArgs e)
        {
            // The modulo keeps the angle within 0 to 359, and 36 degrees equals the spacing
            // between ellipses set by SetPosition.
            this.SpinnerRotate.Angle = (this.SpinnerRotate.Angle + 36) % 360;
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            this.SetPosition(this.C0, 0);
            this.SetPosition(this.C1, 1);
            this.SetPosition(this.C2, 2);
            this.SetPosition(this.C3, 3);
            this.SetPosition(this.C4, 4);
            this.SetPosition(this.C5, 5);
            this.SetPosition(this.C6, 6);
            this.SetPosition(this.C7, 7);
            this.SetPosition(this.C8, 8);
        }

        private void SetPosition(System.Windows.Shapes.Ellipse ellipse, Double sequence)
        {
            // Places the ellipse on a circle of radius 50 around (50,50), stepping 0.2π radians
            // (36 degrees) per sequence from π: sequence 0 gives Left 50, Top 0, and sequence 1
            // gives about Left 20.6, Top 9.5; nine ellipses over ten slots leave one gap.
            ellipse.SetValue(Canvas.LeftProperty, 50 + Math.Sin(Math.PI * (0.2 * sequence + 1)) * 50);
            ellipse.SetValue(Canvas.TopProperty, 50 + Math.Cos(Math.PI * (0.2 * sequence + 1)) * 50);
        }

        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            this.StopSpinning();
        }

        private void HandleVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // In the designer the timer is left untouched.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;
            if ((Boolean)e.NewValue)
                this.StartDelay();
            else
                this.StopSpinning();
        }

        #endregion Events Handler
    }
    
}
