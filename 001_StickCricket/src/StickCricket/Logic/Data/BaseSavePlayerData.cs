/*
 * Keeps one data model per model type in a dictionary, and subclasses decide how Save and Load
 * persist it. GetDataModel returns the stored model, or creates and stores one on the first
 * request, so later calls share that same instance.
 */
using System;
using System.Collections.Generic;
using PriveZa.Data;

namespace StickCricket.Logic.Data
{
    public abstract class BaseSavePlayerData : IPlayerData
    {
        protected readonly Dictionary<Type, IDataModel> DataModels = new Dictionary<Type, IDataModel>();

        public T GetDataModel<T>() where T : IDataModel
        {
            var DataModelType = typeof(T);
            if (DataModels.ContainsKey(DataModelType))
            {
                return (T)DataModels[DataModelType];
            }

            // Activator needs T to have a public parameterless constructor.
            var dataModel = CreateDataModel<T>();
            DataModels.Add(DataModelType, dataModel);
            return dataModel;
        }

        protected IDataModel CreateDataModel(Type type)
        {
            return (IDataModel)Activator.CreateInstance(type);
        }

        protected T CreateDataModel<T>()  where T : IDataModel
        {
            return Activator.CreateInstance<T>();
        }

        public abstract void Save();
        public abstract void Load();
    }
}
