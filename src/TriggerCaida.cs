/*
 * On any 2D trigger entry, ends the stacking game by calling Fin on the ApilaTorre found on
 * JuegoApilar.
 */
using UnityEngine;

public class TriggerCaida : MonoBehaviour
{
    public ApilaTorre apila;

	// Use this for initialization
	void Start ()
    {
        apila = GameObject.Find("JuegoApilar").GetComponent<ApilaTorre>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log("ACABOUSEEEEEEEEEEEEEEEEEEEEEEEEEE: " + other.name);
        apila.Fin();
    }

}
