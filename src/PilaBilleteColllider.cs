/*
 * Reports the object's first 2D collision to the ApilaTorre on the object named JuegoApilar and
 * ignores later collisions.
 */
using UnityEngine;

public class PilaBilleteColllider : MonoBehaviour {
	ApilaTorre control;
	bool colocado;
	// Use this for initialization
	void Start () {
		control=GameObject.Find("JuegoApilar").GetComponent<ApilaTorre>();
	}

	void OnCollisionEnter2D(Collision2D coll){
		if(!colocado){
			control.colocado(this.gameObject);
			this.enabled=false;
			colocado=true;
		}
		
	}
}
