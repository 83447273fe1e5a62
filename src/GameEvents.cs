/*
 * Static event hub: SendMessage passes a GameState and the sending behaviour to every
 * NotificationHandler subscriber.
 */
using UnityEngine;


public class GameEvents
{
    public delegate void GameEvent(GameState gameState, MonoBehaviour monoBehaviour);
    public static event GameEvent NotificationHandler;

    public static void SendMessage(GameState gameState, MonoBehaviour monoBehaviour)
    {
        NotificationHandler(gameState, monoBehaviour);
    }
}
