using UnityEngine;

// The owner of a shuttle: one thing with MA_SpellOwner, whose ownerCode and ownerName it holds.
public class MA_ShuttleOwner : MA_SpellOwner 
{
}
