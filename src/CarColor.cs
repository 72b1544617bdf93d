/*
 * Each frame paints the first material of this object's renderer with the colour held in carColor.
 */
using UnityEngine;

/// <summary>
/// arabanýn rengi
/// </summary>
public class CarColor : MonoBehaviour
{
	//renk seçimi
	public Color carColor;
	private Renderer carRenderer;
	
	void Awake ()
	{
		carRenderer = gameObject.GetComponent<Renderer>();
	}

	void Update ()
	{
		carRenderer.transform.renderer.materials[0].color = carColor;
	}
}
