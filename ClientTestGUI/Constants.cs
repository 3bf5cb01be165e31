/*
 * Command numbers are kept as strings because each is passed unchanged as the cmd argument of the
 * wrapper's send methods and on to the native client module.
 */
namespace ClientTestGUI
{
    internal static class Constants
    {
        public const string XML_CMD_GET_CHECKWEIGHER_STATE = "1";
        public const string XML_CMD_GET_LAST_ERROR = "2";
        public const string XML_CMD_DELETE_ERROR_FIFO = "3";
        public const string XML_CMD_GET_INTERMEDIATE_REPORT = "4";
        /// <summary>
        /// Used for both devices: the wrapper picks the target address and the parameter layout on
        /// each call.
        /// </summary>
        public const string XML_CMD_LOAD_PRODUCTTYPE = "5";
        public const string XML_CMD_START_BATCH_WITH_PRODUCTTYPE = "6";
        public const string XML_CMD_START_BATCH = "7";
        public const string XML_CMD_STOP_BATCH = "8";
        public const string XML_CMD_GET_PRODUCTTYPE = "9";
        public const string XML_CMD_SET_DATE_TIME = "10";
        public const string XML_CMD_GET_ENTRY_REPORT = "13";
        public const string XML_CMD_GET_AUTO_REPORT = "14";
        public const string XML_CMD_GET_FINAL_REPORT = "15";
        public const string XML_CMD_LOAD_PRODUCTTYPE_SPCFWIN = "17";
        public const string XML_CMD_GET_TEST_MESSAGE = "19";
        public const string XML_CMD_CHANGE_AUTO_REPORT_SETTING = "23";
        public const string XML_CMD_START_FILLING_SPOUT_EVALUATION = "25";
        public const string XML_CMD_START_AUTOMATIC_SAMPLING = "26";
        public const string XML_CMD_ACTIVATE_CANCELLED_BATCH = "30";
        /// <summary>
        /// Used only by the metal detector methods, so these commands always go to the address and
        /// port read from the second address control.
        /// </summary>
        public const string XML_CMD_GET_MD3000_STATUS = "1001";
        public const string XML_CMD_MD3000_TEST_REQUEST = "1006";
    }
}
