using UnityEngine;

public class AnimateLoadingSprite : MonoBehaviour {

	public int colCount = 4;
	public int rowCount = 4;

	public int rowNumber = 0; //Zero Indexed
	public int colNumber = 0; //Zero Indexed
	public int totalCells = 16;
	public int fps = 10;
	public Vector2 offset;

    public virtual void Update()
    {
        SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
    }
	
	public virtual void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps ) 
    {
		// With 4 columns, 16 cells and 10 fps at time 1.3, index 13 gives column 1 and row 3. The
		// offset is (0.25, 0). totalCells and colCount must not be zero.
		int index  = (int)(Time.time * fps);
		// Repeat when exhausting all cells
		index = index % totalCells;
		
		// Size of every cell
		Vector2 size =  new Vector2(1.0f / colCount, 1.0f / rowCount);
		
		// split into horizontal and vertical index
		int uIndex = index % colCount;
		int vIndex = index / colCount;

		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		offset = new Vector2((uIndex+colNumber) * size.x, 1.0f - size.y - (vIndex + rowNumber) * size.y);

		// Reading renderer.material gives this renderer its own material instance, so other
		// objects sharing the material are not animated.
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale  ("_MainTex", size);
	}
	
}
