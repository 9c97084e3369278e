// Stand-in for Unity's rendering, 2D physics, UI and TextMesh Pro components: they hold their values and draw nothing.
using System;
using System.Linq;
using UnityStub;

namespace UnityEngine
{
    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];
        public AnimationCurve widthCurve;
        public int numCornerVertices;

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public void SetPositions(Vector3[] newPositions) { Array.Copy(newPositions, positions, Math.Min(newPositions.Length, positions.Length)); }
        public Vector3 GetPosition(int index) => positions[index];
    }

    /// <summary>A blank placeholder for missing art: it has only a name.</summary>
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Camera : Component
    {
        public Color backgroundColor;

        public static Camera main =>
            Host.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>An orthographic camera of half-height 5 world units on a 1080x1920 pixel screen.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 10f / Host.screenHeight;
            Vector3 camera = transform.position;
            return new Vector3(camera.x + (position.x - Host.screenWidth / 2f) * unitsPerPixel,
                camera.y + (position.y - Host.screenHeight / 2f) * unitsPerPixel, camera.z + position.z);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    /// <summary>Moved by the host's physics step: gravity, then velocity.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class PolygonCollider2D : Component
    {
        public Vector2[] points = new Vector2[0];
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";
    }
}
