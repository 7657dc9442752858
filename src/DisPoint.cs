/*
 * Plain data holder with four public integers: x, y, w2 and h2.
 */
using UnityEngine;

public class DisPoint {
    public int x;
    public int y;
    public int w2;
    public int h2;
}
