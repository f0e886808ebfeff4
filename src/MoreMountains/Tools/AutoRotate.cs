using UnityEngine;

namespace MoreMountains.Tools
{	
	/// <summary>
	/// This class will automatically rotate the attached GameObject every frame
	/// </summary>
	public class AutoRotate : MonoBehaviour 
	{
		/// Speed at which this object rotates, per axis
		public Vector3 RotationSpeed = new Vector3(100,0,0);

		/// Determines if rotation happens in World space or Self space
		public Space RotationSpace = Space.Self;

		/// <summary>
		/// RotationSpeed is degrees per second on each axis; scaling by deltaTime keeps the turn
		/// rate independent of frame rate.
		/// </summary>
		protected virtual void Update()
		{
			// we rotate the object
			transform.Rotate(RotationSpeed*Time.deltaTime, RotationSpace);            
		}
	}
}
