using System;
using System.Reflection;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Reads Resources/Table/tableName for every table class of the game (a static class with a
    /// static metaData) and hands the file to its parse.
    /// </summary>
    public class TableModule : AbstractModule
    {
        public bool isTableLoadFinish { get; private set; }

        protected override void OnComAwake()
        {
            foreach (Type type in typeof(TableModule).Assembly.GetTypes())
            {
                PropertyInfo meta = type.IsAbstract && type.IsSealed ? type.GetProperty("metaData", BindingFlags.Public | BindingFlags.Static) : null;
                if (meta == null || meta.PropertyType != typeof(TDTableMetaData))
                {
                    continue;
                }
                TDTableMetaData metaData = (TDTableMetaData)meta.GetValue(null);
                TextAsset file = TMonoSingleton<ResMgr>.S.LoadRes<TextAsset>("Resources/Table/" + metaData.tableName);
                if (file == null)
                {
                    Log.e("Table file missing: " + metaData.tableName);
                    continue;
                }
                metaData.onParse(file.bytes);
            }
            isTableLoadFinish = true;
        }
    }
}
