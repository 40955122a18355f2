/*
 * Holds a traffic car's health, starting at 100, and a fire object.
 */
using UnityEngine;

public class TrafficDetection : MonoBehaviour
{
    public int TrafficHealth = 100;
    public GameObject Fire;
}
