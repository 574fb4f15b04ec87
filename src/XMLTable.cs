using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// A table of V rows keyed by V's first field, read from "V.xml": the saved copy in the persistent
/// data path if there is one, else the one in Resources.
/// </summary>
public class XMLTable<K, V> where V : class, new() {

    static XMLTable<K, V> s_instance;
    static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<V>));
    static readonly FieldInfo keyField = typeof(V).GetFields()[0];

    List<V> rows;

    public static XMLTable<K, V> Instance {
        get {
            if (s_instance == null) {
                s_instance = new XMLTable<K, V>();
                s_instance.Load();
            }
            return s_instance;
        }
    }

    static string SavePath {
        get { return Path.Combine(Application.persistentDataPath, typeof(V).Name + ".xml"); }
    }

    void Load() {
        TextReader reader;
        if (File.Exists(SavePath)) {
            reader = new StreamReader(SavePath);
        } else {
            reader = new StringReader(Resources.Load<TextAsset>(typeof(V).Name).text);
        }

        using (reader) {
            rows = (List<V>)serializer.Deserialize(reader);
        }
    }

    public V FindData(K key) {
        foreach (V row in rows) {
            if (Equals(keyField.GetValue(row), key)) {
                return row;
            }
        }
        return null;
    }

    public void SaveData() {
        Directory.CreateDirectory(Application.persistentDataPath);
        using (StreamWriter writer = new StreamWriter(SavePath)) {
            serializer.Serialize(writer, rows);
        }
    }
}
