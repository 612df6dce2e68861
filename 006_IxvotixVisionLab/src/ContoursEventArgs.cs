/*
 * Carries a Contours value to event handlers. The nested _ContoursEvent_ turns a native callback's
 * integer arguments into that event by building Contours from the second integer and invoking the
 * stored ContoursEvent delegate with its owner. AddReff, RemoveReff and CheckReff manage the
 * delegate and its native registration.
 */
namespace Ixvotix.VisionLab
{
	///<summary>Contours Event Arguments</summary>
	public class ContoursEventArgs : System.EventArgs
	{
		private Ixvotix.VisionLab.Contours _m_Contours;
		///<summary>Contours</summary>
		public Ixvotix.VisionLab.Contours Contours
		{
			get { return _m_Contours; }
		}
		
		public ContoursEventArgs(Contours _a_Contours)
		{
			_m_Contours = _a_Contours;
		}
	}
	
}
namespace Ixvotix.VisionLab.Native.VLFindContours
{	

	public class _ContoursEvent_ : _ContoursEventBase_
	{
		protected Ixvotix.VisionLab.ContoursEvent mCallBack;
		public _ContoursEvent_(object aOwner) : base(aOwner)
		{
		}
		
		public override void Delegate(int P1, int P2)
		{
			// Only P2 is used, as the value Contours is built from.
			Ixvotix.VisionLab.Contours P3 = new Ixvotix.VisionLab.Contours(P2);
			Ixvotix.VisionLab.ContoursEventArgs vEventArgs = new Ixvotix.VisionLab.ContoursEventArgs(P3);
			mCallBack(mOwner, vEventArgs);
		}

		public void AddReff(int aHandle, string aEventName, Ixvotix.VisionLab.ContoursEvent aDelegate)
		{
			mCallBack = aDelegate;
			AddReffInt(aHandle, aEventName);
		}
		
		public void RemoveReff(int aHandle, string aEventName, Ixvotix.VisionLab.ContoursEvent aDelegate)
		{	
			if(aDelegate == null)
				ClearReff(aHandle, aEventName);
			else
				mCallBack = aDelegate;
		}
		
		public void CheckReff(int aHandle, string aEventName, Ixvotix.VisionLab.ContoursEvent aDelegate)
		{
			// A delegate with handlers is re-registered by clearing the old registration and then
			// calling AddReff, which stores it and registers again.
			if((aDelegate != null) && (aDelegate.GetInvocationList().GetLength(0) > 0))
			{
				ClearReff(aHandle, aEventName);
				AddReff(aHandle, aEventName, aDelegate);
			}
		}			
	}

}
