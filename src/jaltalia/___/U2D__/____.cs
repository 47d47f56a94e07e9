/*
 * Static helpers that build Tilemaps Tile assets from sprites and then place, tint or clear them
 * on a Tilemap. Each creation overload makes a new Tile through ScriptableObject.CreateInstance
 * and copies in the sprite plus an optional name and colour. The placement methods pass such tiles
 * to Tilemap.SetTile and SetColor.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace jaltalia.工具库.U2D地图 {
    public class 瓦片地图 {

        public static Tile 创建_瓦片(Sprite 图片) {
            Tile 临时 = ScriptableObject.CreateInstance<Tile>();
            临时.sprite = 图片;
            return 临时;
        }
        /// <summary>
        /// Makes one new Tile per sprite in input order, so an empty array gives an empty result
        /// and a repeated sprite gives separate Tile instances.
        /// </summary>
        public static Tile[] 创建_瓦片(Sprite[] 图片) {
            List<Tile> 临时 = new List<Tile>();
            foreach (var temp in 图片) {
                Tile tr = ScriptableObject.CreateInstance<Tile>();
                tr.sprite = temp;
                临时.Add(tr);
            }
            return 临时.ToArray();
        }
        public static Tile 创建_瓦片(Sprite 图片, string 名称) {
            Tile 临时 = ScriptableObject.CreateInstance<Tile>();
            临时.sprite = 图片;
            临时.name = 名称;
            return 临时;
        }
        public static Tile 创建_瓦片(Sprite 图片, Color 颜色叠加) {
            Tile 临时 = ScriptableObject.CreateInstance<Tile>();
            临时.sprite = 图片;
            临时.color = 颜色叠加;
            return 临时;
        }
        public static Tile 创建_瓦片(Sprite 图片, string 名称, Color 颜色叠加) {
            Tile 临时 = ScriptableObject.CreateInstance<Tile>();
            临时.sprite = 图片;
            临时.name = 名称;
            临时.color = 颜色叠加;
            return 临时;
        }

        /// <summary>
        /// Passing null to SetTile removes whatever tile occupies that cell.
        /// </summary>
        public static void 区块_清除(Tilemap 地图, Vector3Int 地图坐标) {
            地图.SetTile(地图坐标, null);
        }

        public static void 区块_创建(Tilemap 地图, Vector3Int 地图坐标, Tile 瓦片) {
            地图.SetTile(地图坐标, 瓦片);
        }
        public static void 区块_创建(Tilemap 地图, Vector3Int 地图坐标, Tile 瓦片, Color 色彩偏移) {
            // The tile is placed first so that the SetColor call that follows targets the cell
            // that now holds it.
            地图.SetTile(地图坐标, 瓦片);
            地图.SetColor(地图坐标, 色彩偏移);
        }
    }
}
