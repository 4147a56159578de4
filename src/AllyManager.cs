/*
 * Keeps the skills bought as allies. On the allies' turn each one, in purchase order, strikes the
 * foremost enemy, and any enemy brought to zero health or below is removed and destroyed; then the
 * callback reports back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AllyManager : MonoBehaviour
{
    /// <summary>
    /// Fetched in Start, so StartTurn needs Start to have run first.
    /// </summary>
    EnemyManager enemyManager;

    // Skills bought for tiles, each an ally that strikes for its skillDamage.
    public List<Skill_SO> allies = new List<Skill_SO>();

    private void Awake()
    {
        ServiceLocator.Instance.Register<AllyManager>(this);
    }

    private void Start()
    {
        enemyManager = ServiceLocator.Get<EnemyManager>();
    }

    public void StartTurn(Action onFinished)
    {
        foreach (Skill_SO ally in allies)
        {
            if (enemyManager.enemies.Count == 0)
            {
                break;
            }

            Enemy enemy = enemyManager.enemies[0];
            enemy.health -= ally.skillDamage;
            if (enemy.health <= 0)
            {
                enemyManager.enemies.Remove(enemy);
                Destroy(enemy.gameObject);
                Debug.Log(ally.skillName + " defeats " + enemy.name);
            }
        }
        onFinished();
    }
}
