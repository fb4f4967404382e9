/*
 * Tracks an integer HP pool and reports damage, depletion and healing through events. GameManager
 * creates one with 3 HP.
 */
using System;
using UnityEngine;

public class HealthSystem
{
    public event Action HealthDepleted;
    public event Action TookDamage;
    public event Action HealthRegained;
    private int health;
    public HealthSystem(int startingHP)
    {
        health = startingHP;
    }
    public int GetHP()
    {
        return health;
    }
    public void TakeDamage(int amount)
    {
        // Calls made at 0 HP or during the invincibility flag do nothing, so depletion fires only
        // once. A hit of 5 on 3 HP clamps health to 0 and raises TookDamage, then HealthDepleted.
        if (health == 0)
            return;
        if (GameManager.Instance.invicibilityFrame)
            return;
        health -= amount;
        TookDamage?.Invoke();
        if (health <= 0)
        {
            health = 0;
            HealthDepleted?.Invoke();
        }
    }
    public void AddHP(int amount)
    {
        health += amount;
        HealthRegained?.Invoke();
    }
}
