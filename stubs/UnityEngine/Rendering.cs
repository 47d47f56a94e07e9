// Stand-in for Unity's renderers, sprites, materials and tilemaps: they hold their values; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}

namespace UnityEngine
{
    public class Material : Object { }
    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        /// <summary>
        /// Returns the value set as it is; Unity's material getter instantiates a copy of the
        /// shared material for this renderer.
        /// </summary>
        public Material material { get; set; }
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];
        public int positionCount
        {
            get => positions.Length;
            set => System.Array.Resize(ref positions, value);
        }
        public float startWidth { get; set; } = 1;
        public float endWidth { get; set; } = 1;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public bool useWorldSpace { get; set; } = true;
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }
}

namespace UnityEngine.Tilemaps
{
    public class TileBase : ScriptableObject { }

    public class Tile : TileBase
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Tilemap : Component
    {
        readonly Dictionary<Vector3Int, (TileBase tile, Color color)> cells = new Dictionary<Vector3Int, (TileBase, Color)>();

        /// <summary>The cell takes the tile's colour; a null tile clears the cell.</summary>
        public void SetTile(Vector3Int position, TileBase tile)
        {
            if (tile == null) cells.Remove(position);
            else cells[position] = (tile, (tile as Tile)?.color ?? Color.white);
        }
        public TileBase GetTile(Vector3Int position) => cells.TryGetValue(position, out var c) ? c.tile : null;
        public void SetColor(Vector3Int position, Color color)
        {
            if (cells.TryGetValue(position, out var c)) cells[position] = (c.tile, color);
        }
        public Color GetColor(Vector3Int position) => cells.TryGetValue(position, out var c) ? c.color : Color.white;
    }
}
