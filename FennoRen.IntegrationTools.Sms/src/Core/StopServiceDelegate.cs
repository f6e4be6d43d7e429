/*
 * Declares a callback type that takes no arguments and returns nothing.
 */
namespace FennoRen.IntegrationTools.Sms.Core
{
    public delegate void StopServiceDelegate();
}
