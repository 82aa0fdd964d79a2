/*
 * Animates a Grid row or column size by blending linearly between two GridLength values as the
 * clock's progress goes from 0 to 1. From and To are dependency properties, so the animation can
 * be declared in XAML and cloned like any Freezable. GetCurrentValue ignores the default origin
 * and destination it is handed and always reads From and To.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace DorraLor.FpReport.Wpf.Style
{
    public class GridRowHeightAnimation : AnimationTimeline
    {
        public static readonly DependencyProperty FromProperty =
            DependencyProperty.Register("From", typeof(GridLength), typeof(GridRowHeightAnimation));
        public static readonly DependencyProperty ToProperty =
            DependencyProperty.Register("To", typeof(GridLength), typeof(GridRowHeightAnimation));

        protected override Freezable CreateInstanceCore()
        {
            return new GridRowHeightAnimation();
        }

        public override System.Type TargetPropertyType
        {
            get { return typeof(GridLength); }
        }

        public GridLength From
        {
            get { return (GridLength)GetValue(FromProperty); }
            set { SetValue(FromProperty, value); }
        }

        public GridLength To
        {
            get { return (GridLength)GetValue(ToProperty); }
            set { SetValue(ToProperty, value); }
        }

        public override object GetCurrentValue(object defaultOriginValue, object defaultDestinationValue, AnimationClock animationClock)
        {
            double from = ((GridLength)GetValue(FromProperty)).Value;
            double to = ((GridLength)GetValue(ToProperty)).Value;

            if (from > to)
            {
                // Both branches give the same linear blend, and the unit always follows To while
                // only the number of From is used. Example: From 100, To 40, progress 0.25 gives
                // 0.75 × 60 + 40 = 85.
                return new GridLength(
                    ((1.0 - animationClock.CurrentProgress.Value) * (from - to) + to),
                    (To.IsStar ? GridUnitType.Star : GridUnitType.Pixel));
            }
            else
            {
                return new GridLength((
                    animationClock.CurrentProgress.Value * (to - from) + from),
                    (To.IsStar ? GridUnitType.Star : GridUnitType.Pixel));
            }
        }
    }
}
