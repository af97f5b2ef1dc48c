/*
 * Applies a stored local rotation and position to the shared camera, and copies the position to
 * OrPos on the level's camera object.
 */
using UnityEngine;

public class RotPreset  {

	public Vector3 Rot;
	public Vector3 Pos;

	public void ApplyMe ()
	{
		Stat.MyCam.transform.localEulerAngles = Rot;
		Stat.MyCam.transform.localPosition = Pos;

		if (Stat.NormalLevel) {
			Stat.cam.OrPos = Pos;
		} else {

			Stat.cam1.OrPos = Pos;
		}
	}
}
