/*
 * MonoBehaviour that renames its GameObject to SendToFlashScript on Start; its other methods have
 * empty bodies.
 */
using UnityEngine;


public class SendToFlashScript : MonoBehaviour {
	
	public object responder;
	
	
	// Use this for initialization
	void Start () 
	{
		gameObject.name = "SendToFlashScript";
	}
	
	
	void SetResponder( object o ) 
	{
		
	}
	
	public void OpenBox10() 
	{
		
	}
	
}
