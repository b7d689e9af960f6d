using System.Collections.Generic;
using System.Reflection;
using FileHelpers;
using UnityEngine;

namespace GFramework
{
	public interface IConfigDataTable
	{
		void BeginLoadAppend ();
		void LoadFromAssetPath (string path);
		void EndLoadAppend ();
	}

	/// <summary>
	/// A table of records read by FileHelpers from text assets in Resources; the attributes on
	/// TRecord say how. Several assets may be appended between BeginLoadAppend and EndLoadAppend.
	/// </summary>
	public class GConfigDataTable<TRecord> : IConfigDataTable where TRecord : class
	{
		public readonly string tableName;
		List<TRecord> records = new List<TRecord> ();
		readonly Dictionary<string, Dictionary<object, TRecord>> indexes = new Dictionary<string, Dictionary<object, TRecord>> ();

		public GConfigDataTable (string tableName_)
		{
			tableName = tableName_;
		}

		public void BeginLoadAppend ()
		{
			records = new List<TRecord> ();
		}

		public void LoadFromAssetPath (string path)
		{
			TextAsset asset = (TextAsset)Resources.Load (path, typeof(TextAsset));
			records.AddRange (new FileHelperEngine<TRecord> ().ReadString (asset.text));
		}

		public void EndLoadAppend ()
		{
			OnDataLoaded ();
		}

		protected virtual void OnDataLoaded ()
		{
		}

		protected void RebuildIndexField<TKey> (string fieldName)
		{
			FieldInfo field = typeof(TRecord).GetField (fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Dictionary<object, TRecord> index = new Dictionary<object, TRecord> ();
			foreach (TRecord record in records) {
				index [(TKey)field.GetValue (record)] = record;
			}
			indexes [fieldName] = index;
		}

		/// <summary>
		/// The record whose field has this value, or null when there is none.
		/// </summary>
		protected TRecord FindRecordByIndex<TKey> (string fieldName, TKey key)
		{
			TRecord record;
			indexes [fieldName].TryGetValue (key, out record);
			return record;
		}
	}
}
