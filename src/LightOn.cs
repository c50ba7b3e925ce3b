/*
 * Swaps the material texture from TextureOff to TextureOn, and shows the _Flare renderer, while a
 * Player-tagged collider is inside this trigger. Start sets the off state.
 */
using UnityEngine;

[System.Serializable]
public class LightOn : MonoBehaviour
{
	public Texture TextureOff ;
	public Texture TextureOn ;
	public GameObject _Flare ;
	public virtual void  Start (){
		this.GetComponent<Renderer>().material.mainTexture = TextureOff;
		// _Flare may be unassigned, so this check skips it.
		if (_Flare) 
		{
			_Flare.GetComponent<Renderer>().enabled = false;
		}
	}

	public virtual void  OnTriggerEnter ( Collider other  ){
		if ((other.GetComponent<Collider>().tag == "Player")) 
		{ 
			this.GetComponent<Renderer>().material.mainTexture = TextureOn;
			if (_Flare) 
			{
				_Flare.GetComponent<Renderer>().enabled = true;
			}
		}
	}

	public virtual void  OnTriggerExit ( Collider other  ){
		if ((other.GetComponent<Collider>().tag == "Player")) 
		{ 
			this.GetComponent<Renderer>().material.mainTexture = TextureOff;
			if (_Flare) 
			{
				_Flare.GetComponent<Renderer>().enabled = false;
			}
		}
	}
}
