/*
 * Docking panel that calls its element's m() each time di() changes, checking against bit 0x200 of
 * the previous state after the base handler has run.
 */
namespace C1.Win.C1InputPanel
{
    using C1.Framework;

    internal class ModifierKeyHandler : DockPanel
    {
        private InputElement element;

        internal ModifierKeyHandler(InputElement element)
        {
            this.element = element;
            base.a2(true);
        }

        protected override void OnStateChanged(Cell.CellState previousState)
        {
            base.OnStateChanged(previousState);
            if (base.di() ^ ((((short)previousState) & 0x200) == 0x200))
            {
                this.element.m();
            }
        }
    }
}
