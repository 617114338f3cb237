/*
 * Loads the gold miner's three CSV tables on first use and keeps them in memory for the life of
 * the instance. MapDataModelDic keys the map rows by level, MineModelList keeps the mine rows in
 * file order, and GetMineMapData filters the placement rows by level. All three go through
 * ReadRows, which drops the header line and blank lines and splits each line at every comma, so no
 * field can hold a comma. Numbers are parsed with the invariant culture, so a decimal separator is
 * always '.' whatever the device's locale.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// The gold miner's tables, CSV files under Resources/Config with a header line: the maps by
    /// level, the mines, and where each map places its mines.
    /// </summary>
    public class CSVModelManager : Singleton<CSVModelManager>
    {
        private Dictionary<int, MapDataModel> mapDataModelDic;
        private List<MineModel> mineModelList;
        private List<MapMineModel> mapMineList;

        public Dictionary<int, MapDataModel> MapDataModelDic
        {
            get
            {
                if (mapDataModelDic == null)
                {
                    mapDataModelDic = new Dictionary<int, MapDataModel>();
                    foreach (string[] row in ReadRows("Map"))
                    {
                        MapDataModel model = new MapDataModel
                        {
                            level = Int(row[0]),
                            mapCostNum = Double(row[1]),
                            mapCostUnit = Int(row[2]),
                            hookCostNum = Double(row[3]),
                            hookCostUnit = Int(row[4])
                        };
                        // The indexer is used rather than Add, so a later row with the same level
                        // replaces the earlier one instead of throwing.
                        mapDataModelDic[model.level] = model;
                    }
                }
                return mapDataModelDic;
            }
        }

        public List<MineModel> MineModelList
        {
            get
            {
                if (mineModelList == null)
                {
                    mineModelList = new List<MineModel>();
                    foreach (string[] row in ReadRows("Mine"))
                    {
                        // Columns in order are picture, type, size, speed, price number and price
                        // unit; a row with fewer than six fields throws IndexOutOfRangeException
                        // here.
                        mineModelList.Add(new MineModel
                        {
                            picture = row[0],
                            type = Int(row[1]),
                            size = (float)Double(row[2]),
                            speed = (float)Double(row[3]),
                            priceNum = Double(row[4]),
                            priceUnit = Int(row[5])
                        });
                    }
                }
                return mineModelList;
            }
        }

        public List<MapMineModel> GetMineMapData(int level)
        {
            if (mapMineList == null)
            {
                mapMineList = new List<MapMineModel>();
                foreach (string[] row in ReadRows("MapMine"))
                {
                    mapMineList.Add(new MapMineModel
                    {
                        level = Int(row[0]),
                        mineId = Int(row[1]),
                        pos = new Vector2((float)Double(row[2]), (float)Double(row[3]))
                    });
                }
            }
            // FindAll builds a new list on each call, so callers may change it without touching
            // the cache. A level with no placements gives an empty list, not null; for example,
            // rows for levels 1, 1 and 2 give two entries for level 1.
            return mapMineList.FindAll(model => model.level == level);
        }

        /// <summary>
        /// The rows of a CSV table under the header line, split at commas.
        /// </summary>
        internal static List<string[]> ReadRows(string table)
        {
            List<string[]> rows = new List<string[]>();
            // Carriage returns are removed first, so CRLF files split the same as LF ones. A
            // missing resource makes Load return null and reading .text throw.
            string[] lines = Resources.Load<TextAsset>("Config/" + table).text.Replace("\r", string.Empty).Split('\n');
            // Starts at 1 to skip the header line.
            for (int i = 1; i < lines.Length; i++)
            {
                // Whitespace-only lines, such as the empty one after a trailing newline, are
                // skipped. Fields are not trimmed here; Int and Double trim them.
                if (lines[i].Trim().Length > 0)
                {
                    rows.Add(lines[i].Split(','));
                }
            }
            return rows;
        }

        private static int Int(string text)
        {
            // An empty or non-numeric field throws FormatException rather than giving 0.
            return int.Parse(text.Trim(), CultureInfo.InvariantCulture);
        }

        private static double Double(string text)
        {
            return double.Parse(text.Trim(), CultureInfo.InvariantCulture);
        }
    }
}
