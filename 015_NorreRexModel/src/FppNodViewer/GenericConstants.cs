/*
 * Repeats the FppLoadSave MainViewModelCommands token value; the strings are equal but the fields
 * are separate.
 */
namespace NorreRex.Model.FppNodViewer
{
    public static class GenericConstants
    {
        public static string MessengerToken_MainViewModelCommands = "MessengerToken_MainViewModelCommands";
    }
}
