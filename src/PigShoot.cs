/*
 * Moves a projectile sideways across the screen after a warning. It waits FirstWait seconds and
 * spawns AlarmEffect at AlarmPos, turned 180 degrees about y when LeftToRight is set. After
 * another 1.5 seconds it enables its collider and moves along its local right axis until it passes
 * Max_X_Fade.
 */
using UnityEngine;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class PigShoot : MonoBehaviour
{

	public float FirstWait=1.0f; 
	public float Speed=1.0f;
	public bool LeftToRight; 
	public float Max_X_Fade;
	public Vector3 AlarmPos; 
	public GameObject AlarmEffect;	
	private bool Signal;
	
	
	IEnumerator Start()
	{
		Signal=false;
		GetComponent<Collider>().enabled=false;
		
		yield return new WaitForSeconds(FirstWait);
		
		if (LeftToRight==true)
		{
				
			Quaternion Dir2=transform.rotation; 
			Dir2=Dir2*Quaternion.Euler(0,-180,0);
			Instantiate(AlarmEffect,AlarmPos,Dir2);
		}
		else {
		Quaternion Dir=transform.rotation; 
		// The raw quaternion's y component is zeroed, not an Euler angle.
		Dir.y=0;
		Instantiate(AlarmEffect,AlarmPos,Dir);}
		
		yield return new WaitForSeconds(1.5f);
		
		GetComponent<Collider>().enabled=true;
		Signal=true;
		
	}
     
	
    public void Update()
	{
	if (Signal==false) return;
		
      transform.Translate(Vector3.right * Speed * Time.deltaTime);
      
      // The destroy test follows the travel direction: past Max_X_Fade to the right when
      // LeftToRight, otherwise to the left.
      if (LeftToRight==true)
      {
      if (transform.position.x>Max_X_Fade) 
      Destroy(gameObject);
      }
      else 
      {
      if (transform.position.x<Max_X_Fade) 
      Destroy(gameObject);
      
      }
    }
}
