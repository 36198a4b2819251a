/*
 * Keeps a portfolio schema in two places that must stay in step: a COS dictionary that is written
 * to the PDF, and a map from "/"-prefixed names to attribute definition wrappers. The public
 * constructor starts an empty schema with only its Type entry. The internal constructor wraps an
 * existing dictionary and builds a wrapper for each entry that holds a dictionary. The indexer
 * normalizes each key the same way before it reads or writes both stores. Keys reverses that
 * normalization for callers.
 */
using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Portfolios
{
	/// <summary>
	/// Represents the schema of a portfolio.
	/// </summary>
	public class PDFPortfolioAttributeDefinitions
	{
		//the cos dict that holds this schema
		PDFCosDictionary _schema;

		/// <summary>
		/// Wrappers keyed by the normalized "/"-prefixed name, holding the same dictionaries that
		/// sit in _schema.
		/// </summary>
		Dictionary<string, PDFPortfolioAttributeDefinition> _definedAttributes;
		//---------------------------------------------------------------------
		public PDFPortfolioAttributeDefinitions()
		{
			_schema = new PDFCosDictionary();
			// A new schema carries only its Type entry until definitions are added through the
			// indexer.
			_schema[PDFNames.Type] = PDFNames.CollectionSchema;
			_definedAttributes = new Dictionary<string, PDFPortfolioAttributeDefinition>();
		}
		//---------------------------------------------------------------------
		internal PDFPortfolioAttributeDefinitions(PDFCosDictionary schemaDictionary)
		{
			_schema = schemaDictionary;
			_definedAttributes = new Dictionary<string, PDFPortfolioAttributeDefinition>();

			// Entries whose value is not a dictionary are skipped and get no wrapper, so Keys
			// reports only real definitions.
			foreach (string key in schemaDictionary.Keys)
			{
				PDFCosDictionary defDict = schemaDictionary[key] as PDFCosDictionary;
				if (defDict != null)
				{
					PDFPortfolioAttributeDefinition attrDef = new PDFPortfolioAttributeDefinition(defDict);
					_definedAttributes[key] = attrDef;
				}
			}
		}
		//---------------------------------------------------------------------
		internal PDFCosDictionary CosDictionary
		{
			get { return _schema; }
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets an attribute definition with the specified name.
		/// </summary>
		/// <param name="key">The schema name of the attribute definition.</param>
		public PDFPortfolioAttributeDefinition this[string key]
		{
			get
			{
				if (key == null || key.Length == 0)
					throw new ArgumentNullException("key", "Parameter cannot have a nullreference or empty string.");

				// Normalizes the key exactly as the setter does, so a name written through the
				// indexer can be read back with the same string.
				key = "/" + PDFNameHelper.GetValidName(key);

				if (_definedAttributes.ContainsKey(key))
					return _definedAttributes[key];
				else
					return null;
			}
			set
			{
				if (key == null || key.Length == 0)
					throw new ArgumentNullException("key", "Parameter cannot have a nullreference or empty string.");

				if (key == PDFNames.EmbedInfo.Value)
					throw new ArgumentException("Attribute Definitions cannot be the same as reserved schema name " + PDFNames.EmbedInfo.Value, "key");

				key = "/" + PDFNameHelper.GetValidName(key);

				// Assigning null deletes the definition from both the COS schema and the wrapper
				// map.
				if (value == null)
				{
					_schema.Remove(key);
					_definedAttributes.Remove(key);
				}
				else
				{
					// The wrapper's own dictionary is stored, so later edits to the definition
					// show up in the schema without another assignment.
					_schema[key] = value.CosDictionary;
					_definedAttributes[key] = value;
				}
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets all keys that can be used for attribute definitions.
		/// </summary>
		public string[] Keys
		{
			get
			{
				string[] keys = new string[_definedAttributes.Count];
				_definedAttributes.Keys.CopyTo(keys, 0);
				for (int i = 0; i < keys.Length; i++)
				{
					// Strips the leading "/" added by the indexer and decodes the rest, returning
					// names in the form callers passed in.
					keys[i] = PDFNameHelper.DecodeName(keys[i].Substring(1));
				}

				return keys;
			}
		}
	}
}
