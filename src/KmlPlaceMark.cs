/*
 * Turns a KML coordinates string into a named point and, for several tuples, a point list;
 * ReadGpsStr parses one tuple.
 */
using System;
using System.Collections.Generic;

class KmlPlaceMark
{
    public string Name;
    public GpsPoint Point;
    public List<GpsPoint> Line;

    public KmlPlaceMark(string name, string str)
    {
        str = str.Trim();
        Name = name;
        // Tuples are split on single spaces: for "1,2,3 4,5,6" Point gets the first tuple and Line
        // gets both, the first included again.
        string[] splitStr = str.Split(new char[] { ' ' });
        if(splitStr.Length == 1)
        {
            this.Point = ReadGpsStr(splitStr[0]);
        }
        if(splitStr.Length > 1)
        {
            this.Point = ReadGpsStr(splitStr[0]);
            this.Line = new List<GpsPoint>();
            for(int i = 0; i < splitStr.Length; i++)
            {
                // Tokens that are not three numbers, such as empty ones from doubled spaces or
                // line breaks, come back null and are left out.
                GpsPoint p = ReadGpsStr(splitStr[i]);
                if (p != null)
                {
                    this.Line.Add(p);
                }
            }
        }
    }

    private GpsPoint ReadGpsStr(string str)
    {
        string[] splitStr = str.Split(new char[] { ',' });
        // A tuple with two values, such as 116.3,39.9, is rejected.
        if(splitStr.Length != 3)
        {
            return null;
        }
        try
        {
            double a1, a2, a3;
            a1 = double.Parse(splitStr[0]);
            a2 = double.Parse(splitStr[1]);
            a3 = double.Parse(splitStr[2]);
            return new GpsPoint(a1, a2, a3);
        }
        catch
        {
            return null;
        } 
    }
}
