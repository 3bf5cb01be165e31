namespace ServerTestGUI
{
    /// <summary>
    /// Implemented by the main window so that native status, error and report callbacks can reach it.
    /// </summary>
    interface ServerAppInterface
    {
        void alert();
        void alertServerError();
        void alertReport(CWXmlStack.CWXmlDataWrapper report);
    }
}
