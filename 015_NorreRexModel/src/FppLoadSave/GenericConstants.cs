/*
 * Shared string values: messenger-named tokens, three root directory tags, and two short codes.
 * They are static fields, not const, so they can be reassigned at run time and are read rather
 * than inlined by other assemblies.
 */
namespace NorreRex.Model.FppLoadSave
{
    public static class GenericConstants
    {
        public static string MessengerToken_MainView = "MessengerToken_MainView";
        public static string MessengerToken_MainViewModelCommands = "MessengerToken_MainViewModelCommands";
        public static string MessengerToken_MainViewModel = "MessengerToken_MainViewModel";
        public static string MessengerToken_AskStringViewModel = "MessengerToken_AskStringViewModel";
        public static string MessengerToken_AskPositionAndNameViewModel = "MessengerToken_AskPositionAndNameViewModel";

        /// <summary>
        /// This value lacks the ROOT_ prefix that the other two tag values carry, so comparisons
        /// should use the field.
        /// </summary>
        public static string ROOT_RECENT_DIRECTORYTAG = "RECENT_DIRECTORYTAG";
        public static string ROOT_MOSTUSED_DIRECTORYTAG = "ROOT_MOSTUSED_DIRECTORYTAG";
        public static string ROOT_FAVORITE_DIRECTORYTAG = "ROOT_FAVORITE_DIRECTORYTAG";

        public static string STR = "STR";
        public static string BLK = "BLK";
    }
}
