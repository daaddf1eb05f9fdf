/*
 * Unity layer indices that Bullet compares against to tell what it hit.
 */
using UnityEngine;
public class Layer
{
    public static int Pagoda = 9;
    public static int Diamonds = 10;
    public static int Box = 11;
    public static int Obstacle = 12;

}
