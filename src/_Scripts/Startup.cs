/*
 * Keeps its object alive across scene loads, so later scenes can still find it.
 */
using UnityEngine;

[System.Serializable]
public class Startup	: MonoBehaviour
{

	public Startup()
	{
	}
public virtual void  Awake()
{
	DontDestroyOnLoad(gameObject);
}

}
