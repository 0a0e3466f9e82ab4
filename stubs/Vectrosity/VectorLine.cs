// Replacement for the Vectrosity plug-in: a line of 2D points on the shared line canvas. Nothing is
// drawn; Draw keeps the points it drew, and lastDrawn is the live line drawn last. Own code, written
// from its callers.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public class VectorLine
	{
		static Canvas lineCanvas;

		public static VectorLine lastDrawn { get; private set; }

		public static Canvas canvas
		{
			get
			{
				if (lineCanvas == null)
				{
					lineCanvas = new GameObject("VectorCanvas").AddComponent<Canvas>();
				}
				return lineCanvas;
			}
		}

		public static void SetCanvasCamera(Camera cam)
		{
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			canvas.worldCamera = cam;
		}

		public string name;
		public List<Vector2> points2;
		public Texture texture;
		public float lineWidth;
		public float textureScale = 1f;
		public List<Vector2> drawnPoints = new List<Vector2>();

		public VectorLine(string name, List<Vector2> points, Texture2D texture, float width)
		{
			this.name = name;
			points2 = points;
			this.texture = texture;
			lineWidth = width;
		}

		public void Draw()
		{
			drawnPoints = new List<Vector2>(points2);
			lastDrawn = this;
		}

		public static void Destroy(ref VectorLine line)
		{
			if (lastDrawn == line) lastDrawn = null;
			line = null;
		}
	}
}
