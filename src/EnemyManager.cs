/*
 * Spawns enemies on a turn counter and, on the enemies' turn, moves each one toward the object
 * tagged Temple, razing the temple while an enemy stands on it. New enemies cycle through the
 * types and go to the end of the list that AllyManager strikes from.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
    [SerializeField]
    private Enemy_SO[] enemyTypes;
    [SerializeField]
    private Transform spawnPoint;
    [SerializeField]
    private int spawnInterval;

    // Oldest first: allies strike the foremost enemy.
    public List<Enemy> enemies = new List<Enemy>();

    int turnCount;
    int nextEnemy;

    private void Awake()
    {
        ServiceLocator.Instance.Register<EnemyManager>(this);
    }

    public void StartTurn(Action onFinished)
    {
        GameObject temple = GameObject.FindWithTag("Temple");
        foreach (Enemy enemy in enemies)
        {
            enemy.transform.position = Vector3.MoveTowards(
                enemy.transform.position, temple.transform.position, enemy.data.movement);
            // MoveTowards returns the target exactly once it is within reach, so this exact test
            // holds, and an enemy standing here razes again every later turn.
            if (enemy.transform.position == temple.transform.position)
            {
                temple.GetComponent<TempleManager>().Raze(enemy.data.damage);
                Debug.Log(enemy.name + " razes the temple");
            }
        }
        onFinished();
    }

    public void CheckSpawnStatus()
    {
        turnCount++;
        // Spawns on every spawnInterval-th call, e.g. the 2nd, 4th and 6th with an interval of 2.
        if (turnCount % spawnInterval != 0)
        {
            return;
        }

        Enemy_SO enemyData = enemyTypes[nextEnemy % enemyTypes.Length];
        nextEnemy++;
        Enemy enemy = new GameObject(enemyData.Name).AddComponent<Enemy>();
        enemy.data = enemyData;
        enemy.health = enemyData.health;
        enemy.transform.position = spawnPoint.position;
        enemies.Add(enemy);
        Debug.Log(enemyData.Name + " appears");
    }
}
