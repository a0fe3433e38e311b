/*
 * Declares handler signatures for the CTX events: each takes the sender plus its own event-args
 * type, so a method can subscribe only to events whose args type it accepts.
 */
namespace HERO_CTX
{
    public delegate void CTXNewOperationEventHandler(object sender, CTXNewOperationEventArgs e);

    public delegate void CTXStatusRefreshedEventHendler(object sender, CTXStatusRefreshedEventArgs e);
    public delegate void CTXModeChangedEventHendler(object sender, CTXModeChangedEventArgs e);
    public delegate void CTXQueueElementGenericChangedEventHendler(object sender,CTXQueueElementGenericChangedEventArgs e);
    public delegate void CTXQueueElementAddingEventHendler(object sender,CTXQueueElementAddingEventArgs e);
    public delegate void CTXQueueElementExcludedEventHendler(object sender, CTXQueueElementExcludedEventArgs e);
}
