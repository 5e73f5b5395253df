/*
 * Recolours an opponent car. After a zero-second wait, it picks a material by the root object's
 * name (PlayerCar1 to PlayerCar10), but only when the root tag contains Opponent. It loads that
 * material from Resources and assigns it to this renderer, to w1 to w4 and to the wheel collider's
 * dirtMaterial. If the load fails nothing changes, and roots that match no branch keep their
 * materials.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class opponentColor : MonoBehaviour {

	Material mat;
	public RCC_WheelCollider wc;
	public Renderer w1;
	public Renderer w2;
	public Renderer w3;
	public Renderer w4;
	// Use this for initialization
	void Start () {
		StartCoroutine(D());
	}
	

	IEnumerator D()
	{
		// The zero-second wait defers the name and tag checks until the coroutine resumes, rather
		// than running them inside Start.
		yield return new WaitForSeconds(0.0f);
		// Contains("PlayerCar1") also matches PlayerCar10, so that name is excluded here; a root
		// named PlayerCar10 fails this test, matches no branch for 2 to 9, and reaches the last
		// branch.
		if (transform.root.name.Contains("PlayerCar1") && (!transform.root.name.Contains("PlayerCar10")) && transform.root.tag.Contains("Opponent")) {
			mat = Resources.Load("carIXopponentmat", typeof(Material)) as Material;
			// Setting sharedMaterial swaps the asset reference itself rather than a per-renderer
			// copy, so all five renderers share the one loaded material.
			if (mat != null) {
				// wc and w1 to w4 must all be assigned; an unassigned one throws and leaves the
				// rest of the assignments undone.
				wc.dirtMaterial = mat;
				GetComponent<Renderer>().sharedMaterial = mat;
				w1.sharedMaterial = mat;
				w2.sharedMaterial = mat;
				w3.sharedMaterial = mat;
				w4.sharedMaterial = mat;
			}
		} else if (transform.root.name.Contains("PlayerCar2") && transform.root.tag.Contains("Opponent")) {
			mat = Resources.Load("tiguanBodyOpp", typeof(Material)) as Material;
			if (mat != null) {
				wc.dirtMaterial = mat;
				GetComponent<Renderer>().sharedMaterial = mat;
				w1.sharedMaterial = mat;
				w2.sharedMaterial = mat;
				w3.sharedMaterial = mat;
				w4.sharedMaterial = mat;
			}
		} else if (transform.root.name.Contains("PlayerCar3") && transform.root.tag.Contains("Opponent")) {
			mat = Resources.Load("car2opponentmat", typeof(Material)) as Material;
			if (mat != null) {
				wc.dirtMaterial = mat;
				GetComponent<Renderer>().sharedMaterial = mat;
				w1.sharedMaterial = mat;
				w2.sharedMaterial = mat;
				w3.sharedMaterial = mat;
				w4.sharedMaterial = mat;
			}
		} else if (transform.root.name.Contains("PlayerCar4") && transform.root.tag.Contains("Opponent")) {
			mat = Resources.Load("car4opponent", typeof(Material)) as Material;
			if (mat != null) {
				wc.dirtMaterial = mat;
				GetComponent<Renderer>().sharedMaterial = mat;
				w1.sharedMaterial = mat;
				w2.sharedMaterial = mat;
				w3.sharedMaterial = mat;
				w4.sharedMaterial = mat;
			}
		} else if (transform.root.name.Contains("PlayerCar5") && transform.root.tag.Contains("Opponent")) {
			mat = Resources.Load("GLEcoupe_Opponent", typeof(Material)) as Material;
			if (mat != null) {
				wc.dirtMaterial = mat;
				GetComponent<Renderer>().sharedMaterial = mat;
				w1.sharedMaterial = mat;
				w2.sharedMaterial = mat;
				w3.sharedMaterial = mat;
				w4.sharedMaterial = mat;
			}
		} else if (transform.root.name.Contains("PlayerCar6") && transform.root.tag.Contains("Opponent")) {
			mat = Resources.Load("car6opponent", typeof(Material)) as Material;
			if (mat != null) {
				wc.dirtMaterial = mat;
				GetComponent<Renderer>().sharedMaterial = mat;
				w1.sharedMaterial = mat;
				w2.sharedMaterial = mat;
				w3.sharedMaterial = mat;
				w4.sharedMaterial = mat;
			}
		} else if (transform.root.name.Contains("PlayerCar7") && transform.root.tag.Contains("Opponent")) {
			mat = Resources.Load("car7opponent", typeof(Material)) as Material;
			if (mat != null) {
				wc.dirtMaterial = mat;
				GetComponent<Renderer>().sharedMaterial = mat;
				w1.sharedMaterial = mat;
				w2.sharedMaterial = mat;
				w3.sharedMaterial = mat;
				w4.sharedMaterial = mat;
			}
		} else if (transform.root.name.Contains("PlayerCar8") && transform.root.tag.Contains("Opponent")) {
			mat = Resources.Load("car8opponent", typeof(Material)) as Material;
			if (mat != null) {
				wc.dirtMaterial = mat;
				GetComponent<Renderer>().sharedMaterial = mat;
				w1.sharedMaterial = mat;
				w2.sharedMaterial = mat;
				w3.sharedMaterial = mat;
				w4.sharedMaterial = mat;
			}
		} else if (transform.root.name.Contains("PlayerCar9") && transform.root.tag.Contains("Opponent")) {
			mat = Resources.Load("car9opponent", typeof(Material)) as Material;
			if (mat != null) {
				wc.dirtMaterial = mat;
				GetComponent<Renderer>().sharedMaterial = mat;
				w1.sharedMaterial = mat;
				w2.sharedMaterial = mat;
				w3.sharedMaterial = mat;
				w4.sharedMaterial = mat;
			}
		} else if (transform.root.name.Contains("PlayerCar10") && transform.root.tag.Contains("Opponent")) {
			mat = Resources.Load("car10opponent", typeof(Material)) as Material;
			if (mat != null) {
				wc.dirtMaterial = mat;
				GetComponent<Renderer>().sharedMaterial = mat;
				w1.sharedMaterial = mat;
				w2.sharedMaterial = mat;
				w3.sharedMaterial = mat;
				w4.sharedMaterial = mat;
			}
		}
	}
}
