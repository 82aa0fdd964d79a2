using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using NorreRex.Model.FppCompAuto;
using NorreRex.ViewModel.FppCompAuto;
using Xunit;

namespace Enterprise.Tests.NorreRexViewModel
{
    /// <summary>
    /// The composite-profile wizard's generation (MainCompAutoViewModel's worker) against the
    /// fp_pro stand-in, whose element names are the combined codes joined by '_'.
    /// </summary>
    public class CompAutoTests
    {
        /// <summary>The UI thread: runs what the worker posts back when the test pumps it.</summary>
        private class UiContext : SynchronizationContext
        {
            public readonly BlockingCollection<Action> Posted = new BlockingCollection<Action>();
            public override void Post(SendOrPostCallback d, object state) { Posted.Add(() => d(state)); }
        }

        private static ObservableCollection<SelectableItemClass> Items(string code)
        {
            return new ObservableCollection<SelectableItemClass> { new SelectableItemClass(true, code) };
        }

        // The worker's log texts come from the translator, which reads the start folder's
        // message files once per process.
        private static FpProIniFile MessagesIni()
        {
            var ini = new FpProIniFile("[SYSTEM]\r\nSTART_PATH={DIR}\r\nLOG_PATH={DIR}/log\r\n[GENERAL]\r\nFP_PRO_LANG=msg\r\n");
            File.WriteAllText(Path.Combine(ini.Dir, "fp_pro.msg"), "ATTENDERE_PREGO Please wait\r\n");
            File.WriteAllText(Path.Combine(ini.Dir, "fp_gui.msg"), "MONTANTE_2 Mullion\r\n");
            return ini;
        }

        // Runs the test on the wizard's summary step, one profile of each kind ticked, with the
        // test's thread playing the UI thread.
        private static void OnSummary(Action<MainCompAutoViewModel, UiContext> test)
        {
            SynchronizationContext previous = SynchronizationContext.Current;
            var ui = new UiContext();
            SynchronizationContext.SetSynchronizationContext(ui);
            using (MessagesIni())
            try
            {
                test(new MainCompAutoViewModel { dxfPath = "dxf", Serie = "S70", FacType = "F", ElementType = "M",
                    MntTrvList = Items("M1"), DistList = Items("D1"), PressList = Items("P1"), CartList = Items("C1"), CurrentStep = 4 }, ui);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        private static void RunGeneration(MainCompAutoViewModel vm, UiContext ui)
        {
            vm._NextCommand();
            Action completed;
            Assert.True(ui.Posted.TryTake(out completed, 30000));
            try { completed(); }
            // The handler's last lines refresh the buttons through WPF's CommandManager, which
            // Mono lacks; everything before them has run.
            catch (FileNotFoundException e) when (e.Message.Contains("PresentationCore")) { }
        }

        [Fact]
        public void SecondGenerationAfterStop_GivesItsOwnResults_WithTheResultListsBound()
        {
            OnSummary((vm, ui) =>
            {
                // First generation stopped before its first combination: the wizard stays on the
                // summary, and the engine reports the four profiles as unused.
                vm._StopElementsCreationCommand();
                RunGeneration(vm, ui);
                Assert.Equal(4, vm.CurrentStep);
                Assert.Equal(new[] { "M1", "D1", "P1", "C1" }, vm.MissingPointsElementsList.Select(p => p.profileCode).ToArray());

                // The final review's lists are bound: as a WPF collection view does, they refuse
                // changes off the UI thread.
                Thread uiThread = Thread.CurrentThread;
                NotifyCollectionChangedEventHandler bound = (s, e) => { if (Thread.CurrentThread != uiThread) throw new NotSupportedException(); };
                vm.MissingPointsElementsList.CollectionChanged += bound;
                vm.ComposedElementsList.CollectionChanged += bound;

                RunGeneration(vm, ui);
                Assert.Equal(5, vm.CurrentStep);
                Assert.Equal(new[] { "M1_D1_P1_C1" }, vm.ComposedElementsList.Select(c => c.SI_itemName).ToArray());
                Assert.Empty(vm.MissingPointsElementsList);
            });
        }

        [Fact]
        public void NextClickedTwiceBeforeTheRunDisablesIt_StartsOneGeneration()
        {
            OnSummary((vm, ui) =>
            {
                // The second click comes while the first generation still runs.
                vm._NextCommand();
                RunGeneration(vm, ui);
                Assert.Equal(5, vm.CurrentStep);
                Assert.Equal(new[] { "M1_D1_P1_C1" }, vm.ComposedElementsList.Select(c => c.SI_itemName).ToArray());
            });
        }
    }
}
