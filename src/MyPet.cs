/*
 * Models the pet's needs as stored values that decay with wall-clock time: a getter compares
 * DateTime.Now with a start time and, once more than 30 seconds have passed, applies elapsed
 * seconds times a per-second rate and resets that start time. Since the start times are
 * serialized, time while the game is closed counts on the next read. Most methods end by saving
 * the whole GameData, so even reading health or happiness writes the save file.
 */
using System;
using UnityEngine;

[Serializable]
public class MyPet
{

    float pHealth;
    float pHappiness;
    float pSleepiness;
    int pLevel;
    float pXP;

    float initialHealthValue = 10;
    float initialHappinessValue = 10;


    float healthdamagepersecond = 0.009259259f ;
    float happinessdamagepersecond = 0.013888889f;
    float sleepinessdamagepersecond = 0.0023148148f;
    float sleepinessgainpersecond = 0.013888889f;

    DateTime healthStartTime;
    DateTime happinessStartTime;
    DateTime sleepinessStartTime;
    DateTime isDirtyStartTime;
    bool isSleeping;
    public bool isDirty;

    public MyPet()
    {
        pHealth = initialHealthValue;
        pHappiness = initialHappinessValue;
        pSleepiness = 100;

        pLevel = 1;
        pXP = 0;

        healthStartTime = System.DateTime.Now;
        happinessStartTime = System.DateTime.Now;
        sleepinessStartTime = System.DateTime.Now;
        isDirtyStartTime = System.DateTime.Now;

        isSleeping = false;
        isDirty = false;

    }

    public void setIsSleeping(bool issleeping)
    {
        // Settles elapsed time under the old sleeping state first, so later updates charge the new
        // state only from here on.
        updateSleepiness();
        this.isSleeping = issleeping;
        SaveManager.SaveGameData();
    }

    public float addXPPoints(float points)
    {
        this.pXP += points;
        // XP rolls over at 100: at 95, adding 10 gives 105, which resets to 0 (the extra 5 is
        // dropped) and raises the level by one.
        if(this.pXP >= 100)
        {
            GameManager.getInstance.PlayEffect(EFFECTS.GLITTER);
            this.pXP = 0;
            this.pLevel += 1;
        }

        SaveManager.SaveGameData();
        return this.pXP;
    }

    public float addHealthPoints(float points)
    {
        this.pHealth += points;
        SaveManager.SaveGameData();
        return this.pHealth;
    }

    public float addHappinessPoints(float points)
    {
        this.pHappiness += points;
        SaveManager.SaveGameData();
        return this.pHappiness;
    }

    public float getHealth()
    {

        DateTime time_now = System.DateTime.Now;
        TimeSpan diff = time_now - healthStartTime;

        float seconds = (float)diff.TotalSeconds;
        // Below 31 seconds nothing is charged and the clock is not reset, so time keeps
        // accumulating; e.g. 120 seconds removes 120 * 0.009259259, about 1.11 health, floored at
        // 0.
        if (seconds > 30)
        {
            healthStartTime = DateTime.Now;
            float damage = seconds * healthdamagepersecond;
            pHealth -= damage;
            if (pHealth < 0)
                pHealth = 0;

        }
        SaveManager.SaveGameData();
        // Returned as a fraction of 100, so the initial 10 reads as 0.1.
        return this.pHealth / 100;
    }

    public float getHappiness()
    {


        DateTime time_now = System.DateTime.Now;
        TimeSpan diff = time_now - happinessStartTime;

        float seconds = (float)diff.TotalSeconds;
        if (seconds > 30)
        {
            happinessStartTime = DateTime.Now;
            float damage = seconds * happinessdamagepersecond;
            pHappiness -= damage;
            if (pHappiness < 0)
                pHappiness = 0;
        }
        SaveManager.SaveGameData();
        return this.pHappiness / 100;

    }

    public bool getIsSleeping()
    {

        return isSleeping;

    }

    public bool getIsSleepy()
    {

        updateSleepiness();

        // True below 10; getPetStatus uses a wider threshold of 30 for SLEEPY.
        if (pSleepiness < 10)
            return true;

        return false;
    }

    public float getXp()
    {

        return this.pXP / 100;
    }

    public int getLevel()
    {

        return this.pLevel;
    }

    public void updateSleepiness()
    {

        DateTime time_now = System.DateTime.Now;
        TimeSpan diff = time_now - sleepinessStartTime;

        float seconds = (float)diff.TotalSeconds;
        if (seconds > 30)
        {
            if (isSleeping)
            {
                float gain = seconds * sleepinessgainpersecond;
                // A sleep spanning 86400 seconds or more also grants 5 XP; e.g. 60 seconds asleep
                // adds about 0.83 sleepiness.
                if (seconds >= 86400)
                    addXPPoints(5);
                pSleepiness += gain;
            }
            else
            {
                float damage = seconds * sleepinessdamagepersecond;
                pSleepiness -= damage;
                if (pSleepiness < 0)
                    pSleepiness = 0;
            }

            sleepinessStartTime = DateTime.Now;
        }

        SaveManager.SaveGameData();
    }

    public STATUS getPetStatus()
    {

        // Priority order: sleeping, then hungry (health under 20), sad (happiness under 30),
        // sleepy (sleepiness under 30). Stored values are read without applying decay, so they
        // reflect the last getter call.
        if (isSleeping)
            return STATUS.SLEEPING;

        if (pHealth < 20)
            return STATUS.HUNGRY;

        if (pHappiness < 30)
            return STATUS.SAD;

        if (pSleepiness < 30)
            return STATUS.SLEEPY;

        return STATUS.IDLE;
    }

    public bool getIsDirty()
    {
        DateTime time_now = System.DateTime.Now;
        TimeSpan diff = time_now - isDirtyStartTime;

        float seconds = (float)diff.TotalSeconds;
        // The flag stays set until washPet even though the timer restarts here.
        if (seconds >= 28800)
        {

            isDirty = true;
            isDirtyStartTime = DateTime.Now;
            SaveManager.SaveGameData();
        }

        return isDirty;
    }

    public void washPet()
    {
        isDirty = false;
        isDirtyStartTime = DateTime.Now;
        SaveManager.SaveGameData();
    }


}
