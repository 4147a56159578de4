/*
 * Holds an enemy's type data and its own health, which ally strikes lower.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public Enemy_SO data;
    public int health;
}
