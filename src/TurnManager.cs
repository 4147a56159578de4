/*
 * Runs one game turn as a chain of callbacks: enemies act, spawn status is checked, allies act,
 * then income is stored and the turn counter advances. Each step starts only when the previous
 * manager invokes the completion callback it was given.
 */
using UnityEngine;

public class TurnManager : MonoBehaviour
{
    EnemyManager enemyManager;
    AllyManager allyManager;
    WarehouseManager warehouseManager;

    [SerializeField]
    int turnNow;
    private void Awake()
    {
        ServiceLocator.Instance.Register<TurnManager>(this);
    }

    private void Start()
    {
        enemyManager = ServiceLocator.Get<EnemyManager>();
        allyManager = ServiceLocator.Get<AllyManager>();
        warehouseManager = ServiceLocator.Get<WarehouseManager>();
    }

    public void StartTurn()
    {
        enemyManager.StartTurn(() =>
        {
            enemyManager.CheckSpawnStatus();
            allyManager.StartTurn(() =>
            {
                warehouseManager.StoreResource();
                Debug.Log("Turn " + turnNow + " Finished");
                turnNow++;
            });
        });
    }
}
