using UnityEngine;
using Ixberex;
using DG.Tweening;

/// <summary>
/// Empty component.
/// </summary>
public class WeaponItem : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
