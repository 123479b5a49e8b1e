// Stand-in for Unity's UI mesh modification pieces: VertexHelper (a list of UnityEngine.UIVertex with
// a triangle index list) and BaseMeshEffect (ModifyMesh). Nothing builds meshes for drawing.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();
        private readonly List<int> m_Indices = new List<int>();

        public int currentVertCount
        {
            get { return m_Verts.Count; }
        }

        public void Clear()
        {
            m_Verts.Clear();
            m_Indices.Clear();
        }

        // Fills the list with one vertex per triangle corner, three per triangle.
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int index in m_Indices)
            {
                stream.Add(m_Verts[index]);
            }
        }

        // Adds the vertices as triangles, each three in a row making one.
        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            foreach (UIVertex vert in verts)
            {
                m_Indices.Add(m_Verts.Count);
                m_Verts.Add(vert);
            }
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
