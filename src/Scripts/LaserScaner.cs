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
		this.arcAngle = (float)180;
		this.numLines = 181;
		this.maxDist = (float)8;
		this.scansPerSec = 3;
	}
	
	public virtual void LateUpdate ()
	{
		DoScan1 ();
	}
	
	public virtual void DoScan1 ()
	{
		if (!(this.timer <= (float)1 / (float)this.scansPerSec)) {
			this.ranges = new float[this.numLines];
			for (int i = 0; i < this.numLines; i++) {
				Vector3 a = this.transform.rotation * Quaternion.AngleAxis ((float)-1 * this.arcAngle / (float)2 + (float)i * this.arcAngle / (float)this.numLines + this.arcAngle / ((float)2 * (float)this.numLines), Vector3.up) * Vector3.forward;
				RaycastHit b;
				b = (RaycastHit)default(RaycastHit);
				Debug.DrawRay (this.transform.position, a, Color.red);
				if (Physics.Raycast (this.transform.position, a, out b, this.maxDist)) {
					Debug.DrawLine (this.transform.position, b.point, Color.red);
					this.ranges[i] = (float)b.distance;
				} else {
					this.ranges[i] = (float)this.maxDist;
				}

			}
			this.timer = (float)0;
		} else {
			this.timer += Time.deltaTime;
		}
	}
	
	public virtual void DoScan2 ()
	{
		int a = this.numLines + 1;
		if (!(this.timer <= (float)1 / (float)this.scansPerSec)) {
			this.ranges = new float[a];
			for (int i = 0; i < a; i++) {
				Vector3 g = this.transform.rotation * Quaternion.AngleAxis ((float)-1 * this.arcAngle / (float)2 + (float)i * this.arcAngle / (float)this.numLines, Vector3.up) * Vector3.forward;
				RaycastHit r;
				r = (RaycastHit)default(RaycastHit);
				Debug.DrawRay (this.transform.position, g, Color.blue);
				if (Physics.Raycast (this.transform.position, g, out r, this.maxDist)) {
					Debug.DrawLine (this.transform.position, r.point, Color.blue);
					this.ranges[i] = (float)r.distance;
				} else {
					this.ranges[i] = (float)this.maxDist;
				}
			}
			this.timer = (float)0;
		} else {
			this.timer += Time.deltaTime;
		}
	}
}
