/*
 * UI mesh effect that widens the gaps between the characters of a Text on the same object. It
 * splits the text at '\n' and builds a Line per text line, covering that line's run of six stream
 * vertices per character. It shifts each character after the first in a line right by _textSpacing
 * times its index, then writes the moved vertices back into the VertexHelper's four-vertex quads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


[AddComponentMenu("UI/Effects/TextSpacing")]
public class TextSpacing : BaseMeshEffect {
    public float _textSpacing = 1.0f;
	public override void ModifyMesh (VertexHelper vh){
		// Nothing to do when the effect is disabled or the mesh is empty.
		if (!IsActive() || vh.currentVertCount == 0) {
			return;
		}

		Text component = GetComponent<Text>();
		if(component == null)
		{
			Debug.LogError("Missing Text component");
			return;
		}

		List<UIVertex> verts = new List<UIVertex>();

		// The stream holds six vertices per character quad (two triangles), while the VertexHelper
		// keeps four per quad.
		vh.GetUIVertexStream(verts);

        var count = vh.currentIndexCount;

        //按行分开

        string[] strs = component.text.Split('\n');
        Line[] lines = new Line[strs.Length];
        for(int i = 0; i < lines.Length; i++)
        {
            // Every line but the last counts one extra character for its '\n', so "ab\ncd" gives
            // vertex ranges 0–17 and 18–29. A single-line text also takes this branch and gets the
            // extra character.
            if (i == 0)
            {
                lines[i] = new Line(0, strs[i].Length + 1);
            }
            else if (i > 0 && i < lines.Length - 1)
            {
                lines[i] = new Line(lines[i - 1].EndVertexIndex + 1, strs[i].Length + 1);    
            }
            else
            {
                lines[i] = new Line(lines[i - 1].EndVertexIndex + 1, strs[i].Length);
            }
        }


        //对每一行的顶点进行顶点变更
        for(int i = 0; i < lines.Length; i++)
        {
            // Starts at the second character so the first stays in place. Each later character
            // shifts by _textSpacing times its position in the line, so with spacing 2 the third
            // character (index 2) moves 4 units right.
            for(int j = lines[i].StartVertexIndex + 6; j <= lines[i].EndVertexIndex; j++)
            {
                // Skips indices that the character count predicts but the mesh does not contain.
                if (j < 0 || j >= verts.Count)
                {
                    continue; 
                }
                UIVertex uiVertex = verts[j];
                uiVertex.position += new Vector3(_textSpacing * ((j-lines[i].StartVertexIndex)/ 6), 0, 0);
                verts[j] = uiVertex;

                // Maps stream offsets back to quad vertices: offsets 0–2 are quad vertices 0–2 and
                // offset 4 is vertex 3. Offsets 3 and 5 repeat vertices 2 and 0, so they are not
                // written.
                if (j % 6 <= 2)
                {
                    vh.SetUIVertex(uiVertex, (j / 6) * 4 + j % 6);
                }
                if (j % 6 == 4)
                {
                    vh.SetUIVertex(uiVertex, (j / 6) * 4 + j % 6 - 1);
                }

            }
        }
    }
}
