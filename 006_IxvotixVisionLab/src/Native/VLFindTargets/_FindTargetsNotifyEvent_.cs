/*
 * Connects a native find-targets notification to a managed FindTargetsNotifyEvent callback.
 * AddReff stores the delegate and registers it through the base for a handle and event name. When
 * Delegate is invoked, it wraps its second argument in a FindTargetList and calls the stored
 * callback with the owner as sender.
 */
using System;
using System.CodeDom.Compiler;

namespace Ixvotix.VisionLab.Native.VLFindTargets
{
	public class _FindTargetsNotifyEvent_ : _FindTargetsNotifyEventBase_
	{
		protected FindTargetsNotifyEvent mCallBack;

		public _FindTargetsNotifyEvent_( object aOwner )
            : base( aOwner )
		{
		}

		public override void Delegate( int P1, int P2)
		{
			mCallBack( mOwner, new FindTargetsNotifyEventArgs( new FindTargetList( P2 ) ) );
		}

		public void AddReff( int aHandle, string aEventName, FindTargetsNotifyEvent aDelegate )
		{
			mCallBack = aDelegate;
            base.AddReffInt(aHandle, aEventName);
		}

		/// <summary>
		/// A null delegate clears the registration. Any other delegate only replaces the stored
		/// callback, without registering again.
		/// </summary>
		public void RemoveReff( int aHandle, string aEventName, FindTargetsNotifyEvent aDelegate )
		{
			if(aDelegate == null)
				ClearReff(aHandle, aEventName);
			else
				mCallBack = aDelegate;
		}

		public void CheckReff( int aHandle, string aEventName, FindTargetsNotifyEvent aDelegate  )
		{
			// Re-registering means clearing and then adding, so a delegate that still has
			// invocation targets ends up with exactly one fresh registration.
			if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) > 0 ) )
			{
				ClearReff(aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}
	}
}
