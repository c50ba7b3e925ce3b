/*
 * Repeatedly spawns Prefab here, first after FirstWait then every RateSpeed seconds, tilts each
 * copy to x -90 and sends it Option with MoveSpeed and Hight as a Vector2.
 */
using UnityEngine;
using System;
[System.Serializable]
public class FrogGenerator : MonoBehaviour
{
	public GameObject Prefab;

	public float FirstWait = 1;
	public float RateSpeed = 1;
	public float MoveSpeed = 1;
	public float Hight = 6;
	
	public void  Create ()
	{
		var Obj = (GameObject)Instantiate(Prefab, transform.position, Quaternion.identity);
		var Angles = Obj.transform.eulerAngles;
		Angles.x = -90;
		Obj.transform.eulerAngles = Angles;
		
		Obj.SendMessage("Option", new Vector2(MoveSpeed, Hight));
	}
	
    public void Awake()
    {
    	InvokeRepeating("Create",FirstWait,RateSpeed);
    }
}
