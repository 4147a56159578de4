/*
 * Keeps one global registry mapping each type to a single service object. It is created lazily on
 * first access and survives scene loads. Components register themselves and others fetch them by
 * type.
 */
using System.Collections.Generic;
using UnityEngine;

public class ServiceLocator : MonoBehaviour
{
    private static ServiceLocator _instance;
    public static ServiceLocator Instance
    {
        get
        {
            if (_instance == null)
            {
                var go = new GameObject("ServiceLocator");
                _instance = go.AddComponent<ServiceLocator>();
                DontDestroyOnLoad(go);
            }
            return _instance;
        }
    }

    private Dictionary<System.Type, object> _services = new Dictionary<System.Type, object>();

    public void Register<T>(T service)
    {
        System.Type type = typeof(T);

        // The first registration wins, and later ones for the same type are ignored with a
        // warning.
        if (!_services.ContainsKey(type))
        {
            _services[type] = service;
        }
        else
        {
            Debug.LogWarning($"Service of type {type} is already registered.");
        }
    }

    public static T Get<T>()
    {
        // The lookup uses exactly typeof(T), so asking for a base or interface type of a
        // registered service finds nothing.
        if (Instance._services.TryGetValue(typeof(T), out var service))
        {
            return (T)service;
        }

        Debug.LogError($"Service of type {typeof(T)} is not registered!");
        // For reference types this is null, so callers receive null rather than an exception.
        return default;
    }
}
