/*
 * Casts a fan of rays across arcAngle degrees about the local up axis and stores each ray's hit
 * distance in ranges, or maxDist when the ray hits nothing. LateUpdate calls only DoScan1, and
 * DoScan2 spaces its rays differently.
 */
using UnityEngine;

[System.Serializable]
public class LaserScaner : MonoBehaviour
{
	
	public float arcAngle;
	
	
	public int numLines;
	
	
	public float maxDist;
	
	
	public int scansPerSec;
	
	 private float[] ranges;
	
	 private float timer;
	
	public LaserScaner ()
	{
		this.arcAngle = 180f;
		this.numLines = 181;
		this.maxDist = 8f;
		this.scansPerSec = 3;
	}
	
	public virtual void LateUpdate ()
	{
		DoScan1 ();
	}
	
	public virtual void DoScan1 ()
	{
		// timer gathers deltaTime, and a scan runs on the first frame after it passes
		// 1/scansPerSec, then the scan resets it.
		if (!(this.timer <= 1f / this.scansPerSec)) {
			this.ranges = new float[this.numLines];
			for (int i = 0; i < this.numLines; i++) {
				// Each ray sits at the centre of its slice: with the defaults, ray 0 is at about
				// -89.5 degrees and ray 180 at about +89.5.
				Vector3 direction = this.transform.rotation * Quaternion.AngleAxis (-this.arcAngle / 2 + i * this.arcAngle / this.numLines + this.arcAngle / (2f * this.numLines), Vector3.up) * Vector3.forward;
				RaycastHit hit;
				Debug.DrawRay (this.transform.position, direction, Color.red);
				if (Physics.Raycast (this.transform.position, direction, out hit, this.maxDist)) {
					Debug.DrawLine (this.transform.position, hit.point, Color.red);
					this.ranges[i] = hit.distance;
				} else {
					this.ranges[i] = this.maxDist;
				}

			}
			this.timer = 0f;
		} else {
			this.timer += Time.deltaTime;
		}
	}
	
	public virtual void DoScan2 ()
	{
		int count = this.numLines + 1;
		if (!(this.timer <= 1f / this.scansPerSec)) {
			this.ranges = new float[count];
			for (int i = 0; i < count; i++) {
				// Rays run from exactly -arcAngle/2 to +arcAngle/2, so there are numLines + 1 of
				// them, 182 with the defaults.
				Vector3 direction = this.transform.rotation * Quaternion.AngleAxis (-this.arcAngle / 2 + i * this.arcAngle / this.numLines, Vector3.up) * Vector3.forward;
				RaycastHit hit;
				Debug.DrawRay (this.transform.position, direction, Color.blue);
				if (Physics.Raycast (this.transform.position, direction, out hit, this.maxDist)) {
					Debug.DrawLine (this.transform.position, hit.point, Color.blue);
					this.ranges[i] = hit.distance;
				} else {
					this.ranges[i] = this.maxDist;
				}
			}
			this.timer = 0f;
		} else {
			this.timer += Time.deltaTime;
		}
	}
}
