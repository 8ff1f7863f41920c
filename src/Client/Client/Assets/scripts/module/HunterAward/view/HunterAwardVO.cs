/*
 * Plain data for one hunter reward: item id, count and bind flag.
 */
using UnityEngine;

public class HunterAwardVO 
{
    public string id;
    public int count;
    public int bind = 0;
}
