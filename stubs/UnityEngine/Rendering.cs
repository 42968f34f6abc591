// Stand-in for the Unity engine (not the real one): vectors, the orthographic camera and its
// frustum test, renderers, sprites, textures, text meshes and colliders. Nothing is drawn; the
// host prints what each object shows.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public static readonly Vector2 zero = new Vector2(0, 0);
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Bounds
    {
        public Vector3 center, extents;
        public Vector3 min => center - extents;
        public Vector3 max => center + extents;
    }

    public struct Plane
    {
        public Vector3 normal;
        public float distance;
        public Plane(Vector3 normal, float distance) { this.normal = normal; this.distance = distance; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5, nearClipPlane = 0.3f, farClipPlane = 1000;
        public float aspect => (float)Screen.width / Screen.height;
        /// <summary>
        /// Unlike Unity, which returns the first enabled camera tagged MainCamera, this stub takes
        /// the first active object that carries any Camera, with no tag check.
        /// </summary>
        public static Camera main => GameObject.all.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(camera => camera != null);
    }

    public static class GeometryUtility
    {
        /// <summary>
        /// The six planes of an orthographic camera looking along +z, normals pointing inwards.
        /// </summary>
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Vector3 p = camera.transform.position;
            float h = camera.orthographicSize, w = h * camera.aspect;
            return new[] {
                new Plane(new Vector3(1, 0, 0), w - p.x), new Plane(new Vector3(-1, 0, 0), p.x + w),
                new Plane(new Vector3(0, 1, 0), h - p.y), new Plane(new Vector3(0, -1, 0), p.y + h),
                new Plane(new Vector3(0, 0, 1), -(p.z + camera.nearClipPlane)), new Plane(new Vector3(0, 0, -1), p.z + camera.farClipPlane),
            };
        }

        /// <summary>
        /// False when the box lies wholly behind any one plane.
        /// </summary>
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            foreach (Plane plane in planes)
            {
                Vector3 n = plane.normal, c = bounds.center, e = bounds.extents;
                float reach = e.x * Math.Abs(n.x) + e.y * Math.Abs(n.y) + e.z * Math.Abs(n.z);
                if (n.x * c.x + n.y * c.y + n.z * c.z + plane.distance + reach < 0) return false;
            }
            return true;
        }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        internal Rect rect;
        internal const float pixelsPerUnit = 100;

        /// <summary>
        /// The pivot argument is ignored here, while Unity uses it to place the sprite around its
        /// transform; the bounds below are therefore always centred on the position.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = texture.name, rect = rect };
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Behaviour
    {
        /// <summary>
        /// A box around the transform's position, as big as the sprite at its scale.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Rect size = (this as SpriteRenderer)?.sprite?.rect ?? new Rect();
                // Only localScale is used, so parent scaling and rotation never change the box,
                // unlike Unity's world-space renderer bounds.
                Vector3 scale = transform.localScale;
                return new Bounds {
                    center = transform.position,
                    extents = new Vector3(size.width / Sprite.pixelsPerUnit * scale.x / 2, size.height / Sprite.pixelsPerUnit * scale.y / 2, 0),
                };
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class MeshRenderer : Renderer
    {
        public Material material = new Material();
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class BoxCollider : Behaviour { }

    public class BoxCollider2D : Behaviour { }

    public class TextAsset : Object
    {
        public readonly string text;
        public TextAsset(string text) { this.text = text; }
    }
}
