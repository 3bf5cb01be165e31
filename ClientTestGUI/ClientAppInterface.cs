/*
 * Contract that lets the host application receive error alerts raised by the native client module.
 */
namespace ClientTestGUI
{
    interface ClientAppInterface
    {        
        void alertClientError();
    }
}
