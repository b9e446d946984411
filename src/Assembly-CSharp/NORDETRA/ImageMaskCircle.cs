/*
 * Replaces an Image's quad with a filled disc or a ring, optionally leaving an opening of skipped
 * segments, and maps the sprite's UVs onto it. SetCircle builds vertex and triangle arrays through
 * getCircleVertTri, keeps them in fields and marks the graphic dirty. ModifyMesh later clears the
 * VertexHelper and emits those arrays, with UVs taken from the rect size and pivot. Until
 * SetCircle runs, vertices is null and nothing is drawn. ModifyMesh also returns early until Awake
 * has cached the Image.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace NORDETRA
{
    [RequireComponent(typeof(Image))]
    public class ImageMaskCircle : BaseMeshEffect
    {
        /// <summary>
        /// Ring width used when isFill is false; the inner radius is radius minus this, clamped to
        /// 0.
        /// </summary>
        public float tickness = 1;

        /// <summary>
        /// True draws a triangle fan from the centre; false draws a band between the outer and
        /// inner circles.
        /// </summary>
        public bool isFill = true;

        /// <summary>
        /// 固定mask方式
        /// true:视觉上mash相对位置不变,图片在mask内滑动
        /// false:视觉上图片不动,mask在图片上滑动
        /// </summary>
        [SerializeField, Tooltip("mask方式,true:视觉上mash相对位置不变,图片在mask内滑动  false:视觉上图片不动,mask在图片上滑动")]
        private bool _fixMaskViewPort;

        [SerializeField, Tooltip("半径")] private float _radius = 1;

        [SerializeField, Tooltip("将圆切分为多少段"), Range(3, 720)]
        private int _segment = 50;

        /// <summary>
        /// Number of segments left undrawn at the start of the circle; the setter clamps it to
        /// 0.._segment.
        /// </summary>
        [SerializeField, Tooltip("开口数-不绘制的段数")]private int _segmentOpen = 0;

        /// <summary>
        /// Angle in degrees of the first rim vertex; each following vertex steps by 360/segment.
        /// </summary>
        [Tooltip("开口起始角度")] public float openStartDeg = 0;

        [Tooltip("开口方向,是否为顺时针")] public bool openClockwise = true;

        /// <summary>
        /// Selects the sprite's inner UV rect instead of the outer one in ModifyMesh.
        /// </summary>
        public bool isInner = false;

        /// <summary>
        /// Circle centre offset, added to vertex positions when _fixMaskViewPort is false and to UV
        /// lookups when it is true.
        /// </summary>
        [SerializeField] private float offX;

        [SerializeField] private float offY;

        private Vector3[] vertices;

        /// <summary>
        /// Each Vector3 stores three vertex indices as floats; ModifyMesh casts them back to int.
        /// </summary>
        private Vector3[] triangles;
        
        private Vector2 uvs;

        private Image _image;

        public bool fixMaskViewPort
        {
            get => _fixMaskViewPort;
            set
            {
                _fixMaskViewPort = value;
                // The offset moves between positions and UVs depending on the mode, so existing
                // geometry must be rebuilt.
                if (vertices != null) SetCircle(offX, offY, _radius);   //已画好的圆按新的mask方式重算顶点
                graphic.SetVerticesDirty();
            }
        }

        public float radius
        {
            get => _radius;
            set => _radius = value<0?0:value;
        }

        public int segment
        {
            get => _segment;
            set => _segment = value<3?3:(value>720?720:value);
        }

        public int segmentOpen
        {
            get => _segmentOpen;
            set => _segmentOpen = value<0?0:(value>_segment?_segment:value);
        }

        protected override void Awake()
        {
            base.Awake();
            _image = GetComponent<Image>();
            var size = _image.rectTransform.sizeDelta;
            // Starts with half the smaller side, e.g. a 200x100 rect gives 50.
            this.radius = Mathf.Min(size.x,size.y)*0.5f;
        }

        internal void FixedUpdate()
        {
        }

        public void SetCircle(float x, float y,float radius)
        {
            this.offX = x;
            this.offY = y;
        
            // Reassigning through the setter clamps the open count against the current _segment.
            segmentOpen = _segmentOpen;
            var segment = _segment;
            // Written to the field directly, so a negative radius is not clamped here.
            _radius = radius;

            if (isFill)
            {
                var vtList = getCircleVertTri(radius);
                vertices = vtList[0];
                triangles = vtList[1];
            }
            else
            {
                var vtListOut = getCircleVertTri(radius);
                var radiusIn = radius-tickness;
                if (radiusIn<0)
                {
                    radiusIn = 0;
                }
                var vtListIn = getCircleVertTri(radiusIn);
                // Ring layout is one pair per rim point, outer at even index and inner at odd
                // index, so 2*segment vertices and no centre.
                if (vertices == null || vertices.Length != segment *2)
                {
                    vertices = new Vector3[segment *2];
                }
                
                // Two triangles per drawn segment, so open segments shrink the list.
                if (triangles == null || triangles.Length != (segment-segmentOpen)*2)
                {
                    triangles = new Vector3[(segment -segmentOpen)* 2];
                }

                //外圆环
                for (int i = 1,j=0;i < vtListOut[0].Length; i++,j+=2)
                {
                    vertices[j] = vtListOut[0][i];
                    vertices[j+1] = vtListIn[0][i];
                }
                
                int s1, s2, s3;
                for (var i = 0; i < triangles.Length; i++)
                {
                    // Skips the vertex pairs of the open segments, e.g. segmentOpen 1 starts at
                    // index 2.
                    int index = _segmentOpen*2+i;
                    // s1 is an outer vertex: index itself if even, the next pair's outer if odd,
                    // wrapping to 0 for the last inner vertex.
                    if (index == vertices.Length-1)
                    {
                        s1 = 0;
                    }
                    else
                    {
                        s1=index%2==0?index:index+1;    
                    }
                    
                    
                    // Same parity two steps ahead, wrapped; with segment 4 (8 vertices), index 7
                    // gives s2 = 1.
                    s2 = index+2-(index+2>=vertices.Length?vertices.Length:0);
                    // Inner vertex of the pair containing index. For segment 4: index 0 gives
                    // (0,2,1) and index 7 gives (0,1,7), closing the band.
                    s3 = (((int) Mathf.Floor(index / 2)) * 2 + 1);
                    triangles[i] = new Vector3(s1, s2, s3);
                }
            }

            graphic.SetVerticesDirty();
        }

        /// <summary>
        /// Returns [vertices, triangles] for a fan: index 0 is the centre and 1..segment are rim
        /// points. Triangles join consecutive rim points after the open ones, and the last one
        /// joins the final rim point back to vertex 1. Example with segment 4 and segmentOpen 1:
        /// (0,2,3), (0,3,4), (0,4,1).
        /// </summary>
        List<Vector3[]> getCircleVertTri(float radius)
        {
            List<Vector3[]> list = new List<Vector3[]>();

            // Equals 360/segment; for example, 50 segments gives 7.2 degrees.
            float segDeg = 180-(180) * ((segment-2) / (float) segment);

            var arcVerts = new Vector3[segment + 1];
            var arcTriangles = new Vector3[segment - segmentOpen];
            
            
            // In fixed-mask mode the geometry stays at the origin and ModifyMesh shifts the UVs
            // instead.
            var diffX = fixMaskViewPort?0:offX;
            var diffY = fixMaskViewPort?0:offY;
            arcVerts[0].x = diffX;
            arcVerts[0].y = diffY;
            arcVerts[0].z = 0;

            var radDeg = openStartDeg;
            for (int i = 1; i < arcVerts.Length; i++)
            {
                var rad = radDeg*Mathf.Deg2Rad;
                var x = Mathf.Cos(rad) * radius;
                var y = Mathf.Sin(rad) * radius;
                arcVerts[i].x = diffX + x;
                arcVerts[i].y = diffY + y;
                arcVerts[i].z = 0;

                radDeg -= segDeg*(openClockwise?1:-1);
            }

            var tileLen = arcTriangles.Length - 1;
            for (int i = 0; i < arcTriangles.Length; i++)
            {
                if (i == tileLen)
                {
                    arcTriangles[i].x = 0;
                    arcTriangles[i].y = arcVerts.Length-1;
                    arcTriangles[i].z = 1;
                }
                else
                {
                    arcTriangles[i].x = 0;
                    arcTriangles[i].y = segmentOpen + i + 1;
                    arcTriangles[i].z = segmentOpen + i + 2;
                }
            }

            list.Add(arcVerts);
            list.Add(arcTriangles);
            return list;
        }


        public override void ModifyMesh(VertexHelper vh)
        {
            if (!enabled || _image == null)
            {
                return;
            }

            vh.Clear();
            var width = _image.rectTransform.rect.width;
            var height = _image.rectTransform.rect.height;
            // Without a sprite the UV rect is zero, so every vertex samples UV (0,0).
            var uv = _image.overrideSprite != null
                ? isInner
                    ? UnityEngine.Sprites.DataUtility.GetInnerUV(_image.overrideSprite)
                    : UnityEngine.Sprites.DataUtility.GetOuterUV(_image.overrideSprite)
                : Vector4.zero;
            var UVwidth = uv.z - uv.x;
            var UVheight = uv.w - uv.y;
            // UV units per local unit of the rect, since vertex positions are in local rect space.
            var w = UVwidth / width;
            var h = UVheight / height;
            // Local positions are relative to the pivot, so position 0 must map to the pivot's UV;
            // with UVs 0..1 and a centred pivot, that is 0.5.
            var startX = uv.x + UVwidth * _image.rectTransform.pivot.x;
            var startY = uv.y + UVheight * _image.rectTransform.pivot.y;

            UIVertex vert = UIVertex.simpleVert;
            for (var i = 0; i < (vertices == null ? 0 : vertices.Length); i++)
            {
                vert.color = _image.color;
                vert.position = vertices[i];
                if (_fixMaskViewPort)
                {
                    // Adds the offset back so the sprite slides under a mask drawn at the origin.
                    uvs.x = (vertices[i].x + offX) * w + startX;
                    uvs.y = (vertices[i].y + offY) * h + startY;
                }
                else
                {
                    uvs.x = vertices[i].x * w + startX;
                    uvs.y = vertices[i].y * h + startY;    
                }

                vert.uv0 = uvs;

                vh.AddVert(vert);
            }

            for (var i = 0; i < (triangles == null ? 0 : triangles.Length); i++)
            {
                var triangle = triangles[i];
                vh.AddTriangle((int) triangle.x, (int) triangle.y, (int) triangle.z);
            }
        }
    }
}
