/*
 * Serializable food entry holding a type, a remaining count and a 1-based slot number.
 */
using UnityEngine;

[System.Serializable]
public class Food  {

    public FOODTYPE type;
    public int count;
    public int index;

    public Food(FOODTYPE ftype,int fcount,int findex)
    {
        type = ftype;
        count = fcount;
        index = findex;

    }
}
