/*
 * Draws a single textured two-point line with Vectrosity and redraws it every frame until endDraw
 * destroys it. Awake binds the Vectrosity canvas to the main camera and puts it on the layerName
 * layer.
 */
using UnityEngine;
using System.Collections.Generic;
using Vectrosity;

public class LineRender : MonoBehaviour {
	public Texture2D texture;
	public float textureScale = 1;
	public float lineWidth = 1;
	public string layerName;
	
	/// <summary>
	/// Reused for every line; it is cleared and refilled with exactly the start and end points.
	/// </summary>
	private List<Vector2> currentLineVectors = new List<Vector2>();

	private VectorLine line;
	private const string DOTTED_LINE = "dotted_line";
	
	private Vector2 start;
	private Vector2 end;
	
	private void Awake ()
	{
		VectorLine.SetCanvasCamera(Camera.main); // UI uses Main Camera to render
		VectorLine.canvas.rootCanvas.gameObject.layer = LayerMask.NameToLayer(layerName);
	}
	
   private void Update () {
	   if(line != null)
	   {
        	line.Draw ();
		}
    }
	
	public void draw(Vector2 start, Vector2 end)
	{
		// Any earlier line is destroyed first, so at most one line exists at a time.
		if(line != null)
		{
			VectorLine.Destroy(ref line);
		}
		
		currentLineVectors.Clear();
		currentLineVectors.Add(start);
		currentLineVectors.Add(end);
		
		line = new VectorLine(DOTTED_LINE, currentLineVectors, texture , lineWidth);
		line.textureScale = textureScale;
	}
	
	public void endDraw()
	{
		if(line != null)
		{
			VectorLine.Destroy(ref line);
		}
		
		line = null;
	}
}
