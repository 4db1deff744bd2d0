/*
 * Holds one resource's id, comment and translations in a dictionary keyed by string. A new
 * instance starts with id -1, an empty comment and an empty dictionary.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Form object for resource properties
/// </summary>
public class RBResource
{
    int id;
    string comment;
    Dictionary<string, RBTranslation> translations;

    public int ID { get { return id; } set { id = value; } }
    public string Comment { get { return comment; } set { comment = value; } }
    public Dictionary<string, RBTranslation> Translations { get { return translations; } set { translations = value; } }

    public RBResource(){
        id = -1;
        comment = String.Empty;
        translations = new Dictionary<string, RBTranslation>();
    }

    /// <summary>
    /// Runs the default constructor first, so the dictionary exists before id and comment are set.
    /// </summary>
    public RBResource(int id, string comment) : this(){
        this.id = id;
        this.comment = comment;
    }
}
