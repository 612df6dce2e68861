/*
 * Event delegate types. Each one receives the sender and a matching EventArgs object; for example,
 * ASFProfileLoadEvent receives ASFProfileLoadEventArgs.
 */
namespace Ixvotix.AudioLab
{



public delegate void ASFPlayerStatusEvent( object Sender, ASFPlayerStatusEventArgs Args );
public delegate void ASFProfileLoadEvent( object Sender, ASFProfileLoadEventArgs Args );
public delegate void DSErrorEvent( object Sender, DSErrorEventArgs Args );
public delegate void DSGraphNotifyEvent( object Sender, DSGraphNotifyEventArgs Args );
public delegate void DSWarningEvent( object Sender, DSWarningEventArgs Args );
}
