/*
 * Recolours a Text mesh so each glyph shades from colorTop at its top edge to colorBottom at its
 * bottom. ModifyMesh expands the mesh into a triangle stream, ModifyVertices colours it six
 * vertices at a time, and the stream then replaces the mesh.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class TextVerticalGradientTwoColor : BaseMeshEffect
{
    public Color colorTop = Color.red;
    public Color colorBottom = Color.green;

    protected TextVerticalGradientTwoColor()
    { }

    static void setColor(List<UIVertex> verts, int index, Color32 c)
    {
        UIVertex v = verts[index];
        v.color = c;
        verts[index] = v;
    }

    void ModifyVertices(List<UIVertex> verts)
    {
        //一个字符有6个顶点
        for (int index = 0; index < verts.Count; index += 6)
        {
            //下三角
            setColor(verts, index, colorTop);
            // Indices 0, 1 and 5 take the top colour and 2, 3 and 4 the bottom, which assumes each
            // glyph arrives as two triangles in this vertex order.
            setColor(verts, index + 1, colorTop);
            setColor(verts, index + 2, colorBottom);
            setColor(verts, index + 3, colorBottom);
            //上三角
            setColor(verts, index + 4, colorBottom);
            setColor(verts, index + 5, colorTop);
        }
    }

    public override void ModifyMesh(VertexHelper vh)
    {
        // An inactive effect leaves the mesh exactly as the Text built it.
        if (!IsActive()) { return; }

        var vertexs = new List<UIVertex>(vh.currentVertCount);
        vh.GetUIVertexStream(vertexs);

        ModifyVertices(vertexs);

        // Clearing first makes the recoloured triangles replace the original geometry instead of
        // adding to it.
        vh.Clear();
        vh.AddUIVertexTriangleStream(vertexs);
    }
}
