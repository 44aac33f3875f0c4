/*
 * Base of the table models: Instance loads ApplicationData.ExcelPath + FileName once, on first use,
 * making an entity of each row with MakeEntity; GetList gives them in file order.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public abstract class AbstractDBModel<TModel, TEntity> where TModel : AbstractDBModel<TModel, TEntity>, new()
{
    private static TModel instance;
    private readonly List<TEntity> list = new List<TEntity>();

    public static TModel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new TModel();
                instance.LoadData();
            }
            return instance;
        }
    }

    protected abstract string FileName { get; }

    protected abstract TEntity MakeEntity(GameDataTableParser parse);

    private void LoadData()
    {
        string path = ApplicationData.ExcelPath + FileName;
        if (!File.Exists(path))
        {
            Debug.LogError("找不到数据表:" + path);
            return;
        }
        GameDataTableParser parse = new GameDataTableParser(path);
        while (parse.Next())
        {
            list.Add(MakeEntity(parse));
        }
    }

    public List<TEntity> GetList()
    {
        return list;
    }
}
