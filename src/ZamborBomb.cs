/*
 * When it collides with an object tagged "DamWall" or "Flower", spawns Expload at its position and
 * destroys itself; other collisions do nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class ZamborBomb : MonoBehaviour{
	public GameObject Expload;
	
	public void OnCollisionEnter(Collision collision){
	if(collision.gameObject.tag == "DamWall"){
		Instantiate(Expload,transform.position,Quaternion.identity);
		Destroy(gameObject);
	}
	if(collision.gameObject.tag == "Flower"){
		Instantiate(Expload,transform.position,Quaternion.identity);
		Destroy(gameObject);
	}
	
	}
}
