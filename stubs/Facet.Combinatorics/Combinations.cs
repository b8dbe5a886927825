// Stand-in for the NuGet package Facet.Combinatorics, which NuGet does not serve here.
// Only what InteligenciaEscoba calls: new Combinations<T>(values, lowerIndex) enumerates each
// combination of lowerIndex of the values once (no repetition), items in their order in values.
using System.Collections;
using System.Collections.Generic;

namespace Facet.Combinatorics
{
    public class Combinations<T> : IEnumerable<IList<T>>
    {
        private readonly IList<T> values;
        private readonly int lowerIndex;

        public Combinations(IList<T> values, int lowerIndex)
        {
            this.values = values;
            this.lowerIndex = lowerIndex;
        }

        public IEnumerator<IList<T>> GetEnumerator()
        {
            if (lowerIndex < 0 || lowerIndex > values.Count)
            {
                yield break;
            }

            int[] indices = new int[lowerIndex];
            for (int i = 0; i < lowerIndex; i++)
            {
                indices[i] = i;
            }

            while (true)
            {
                List<T> combinacion = new List<T>();
                foreach (int indice in indices)
                {
                    combinacion.Add(values[indice]);
                }
                yield return combinacion;

                int posicion = lowerIndex - 1;
                while (posicion >= 0 && indices[posicion] == values.Count - lowerIndex + posicion)
                {
                    posicion--;
                }
                if (posicion < 0)
                {
                    yield break;
                }

                indices[posicion]++;
                for (int i = posicion + 1; i < lowerIndex; i++)
                {
                    indices[i] = indices[i - 1] + 1;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
