/*
 * Asset describing an enemy type: name, movement, health, intelligence, damage and sprite.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewEnemy", menuName = "Game/Enemy")]
public class Enemy_SO : ScriptableObject
{
    public string Name;
    public int movement;
    public int health;
    public int intelligence;
    public int damage;
    public Sprite enemySprite;
}
