using System;
using System.Collections.Generic;
using AlneNex.Controls._ItemView;

/// <summary>
/// Item-view item with a list of string pairs; the getter creates an empty list on first read,
/// including after null was assigned.
/// </summary>
public class ListViewGameItem : ItemViewItem
{
    public List<Tuple<string, string>> mHeaders;
    public List<Tuple<string, string>> Headers
    {
        get
        {
            if (mHeaders == null) mHeaders = new List<Tuple<string, string>>();
            return mHeaders;
        }
        set
        {
            mHeaders = value;
        }
    }
}
