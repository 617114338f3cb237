using System.Collections.Generic;

public static class RandomUtil
{
    /// <summary>
    /// One choice for a weighted draw; id names the choice.
    /// </summary>
    public class RandomObject
    {
        public int weight;
        public int id;

        public RandomObject(int weight, int id)
        {
            this.weight = weight;
            this.id = id;
        }
    }

    /// <summary>
    /// A number from min up to but not including max.
    /// </summary>
    public static int GetRandomNumber(int min, int max)
    {
        return UnityEngine.Random.Range(min, max);
    }

    /// <summary>
    /// Draws one object with chance in proportion to its weight and returns its position in the
    /// list counted from 1, so the first object gives 1 and the last gives list.Count.
    /// </summary>
    public static int GetRandomNumberByWeight(List<RandomObject> list)
    {
        int total = 0;
        foreach (RandomObject item in list)
        {
            total += item.weight;
        }
        int roll = GetRandomNumber(0, total);
        for (int i = 0; i < list.Count; i++)
        {
            roll -= list[i].weight;
            if (roll < 0)
            {
                return i + 1;
            }
        }
        return list.Count;
    }
}
