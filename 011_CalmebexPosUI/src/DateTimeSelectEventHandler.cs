/*
 * Delegate signature for handlers receiving a DateTimeSelectEventArgs from a sender.
 */
namespace Calmebex.PosUI
{
    public delegate void DateTimeSelectEventHandler(object send, DateTimeSelectEventArgs e);
}
