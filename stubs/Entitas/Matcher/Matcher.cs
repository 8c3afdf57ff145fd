// Stand-in for Entitas: a matcher over component indices; equal index sets make equal matchers (one cached group).
using System.Collections.Generic;
using System.Linq;

namespace Entitas
{
    /// <summary>
    /// Entitas matchers can also exclude components with NoneOf; this stub's matchers only have
    /// AllOf and AnyOf.
    /// </summary>
    public class Matcher<TEntity> : IAllOfMatcher<TEntity> where TEntity : class, IEntity
    {
        int[] _allOfIndices;
        int[] _anyOfIndices;
        int[] _indices;
        int? _hash;

        Matcher()
        {
        }

        public string[] componentNames { get; set; }

        // Every index the matcher looks at, sorted and without repeats.
        public int[] indices => _indices ??= Sorted((_allOfIndices ?? new int[0]).Concat(_anyOfIndices ?? new int[0]));

        public static IAllOfMatcher<TEntity> AllOf(params int[] indices)
        {
            return new Matcher<TEntity> { _allOfIndices = Sorted(indices) };
        }

        public static IAllOfMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers)
        {
            return new Matcher<TEntity> { _allOfIndices = IndicesOf(matchers), componentNames = NamesOf(matchers) };
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params int[] indices)
        {
            return new Matcher<TEntity> { _anyOfIndices = Sorted(indices) };
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers)
        {
            return new Matcher<TEntity> { _anyOfIndices = IndicesOf(matchers), componentNames = NamesOf(matchers) };
        }

        IAnyOfMatcher<TEntity> IAllOfMatcher<TEntity>.AnyOf(params IMatcher<TEntity>[] matchers)
        {
            _anyOfIndices = IndicesOf(matchers);
            componentNames ??= NamesOf(matchers);
            _indices = null;
            _hash = null;
            return this;
        }

        public bool Matches(TEntity entity)
        {
            return (_allOfIndices == null || _allOfIndices.All(entity.HasComponent))
                && (_anyOfIndices == null || _anyOfIndices.Any(entity.HasComponent));
        }

        public override bool Equals(object obj)
        {
            return obj is Matcher<TEntity> other
                && SameIndices(_allOfIndices, other._allOfIndices)
                && SameIndices(_anyOfIndices, other._anyOfIndices);
        }

        public override int GetHashCode() => _hash ??= HashOf(_allOfIndices, 17) ^ HashOf(_anyOfIndices, 31);

        public override string ToString()
        {
            var allOf = _allOfIndices != null ? "AllOf(" + NamesText(_allOfIndices) + ")" : "";
            var anyOf = _anyOfIndices != null ? "AnyOf(" + NamesText(_anyOfIndices) + ")" : "";
            return allOf + (allOf.Length > 0 && anyOf.Length > 0 ? "." : "") + anyOf;
        }

        string NamesText(int[] indices)
        {
            return string.Join(", ", indices.Select(i =>
                componentNames != null && i < componentNames.Length ? componentNames[i] : i.ToString()));
        }

        /// <summary>
        /// Entitas throws when a given matcher has other than one index; this stub merges all of
        /// their indices instead.
        /// </summary>
        static int[] IndicesOf(IMatcher<TEntity>[] matchers) => Sorted(matchers.SelectMany(m => m.indices));

        static string[] NamesOf(IMatcher<TEntity>[] matchers)
        {
            return matchers.OfType<Matcher<TEntity>>().Select(m => m.componentNames).FirstOrDefault(n => n != null);
        }

        static int[] Sorted(IEnumerable<int> indices)
        {
            return indices.Distinct().OrderBy(i => i).ToArray();
        }

        static bool SameIndices(int[] a, int[] b) => a == null ? b == null : b != null && a.SequenceEqual(b);

        static int HashOf(int[] indices, int salt)
        {
            if (indices == null) return 0;
            var hash = salt;
            foreach (var index in indices) hash = hash * 31 + index;
            return hash;
        }
    }
}
