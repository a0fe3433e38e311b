/*
 * Declares the handler signature for alarm-change events, which carry CTXAlarmsChangedEventArgs.
 */
namespace HERO_CTX
{
    public delegate void CTXAlarmsChangedEventHendler(object sender,CTXAlarmsChangedEventArgs e);
}
