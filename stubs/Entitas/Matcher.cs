// working replacement of Entitas: matchers (AllOf / AnyOf / NoneOf component index sets), equal when their index sets are equal
using System.Collections.Generic;
using System.Linq;

namespace Entitas {

    public interface IMatcher<TEntity> where TEntity : class, IEntity {
        int[] indices { get; }
        bool Matches(TEntity entity);
    }

    public interface INoneOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : class, IEntity {
    }

    public interface IAnyOfMatcher<TEntity> : INoneOfMatcher<TEntity> where TEntity : class, IEntity {
        INoneOfMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers);
    }

    public interface IAllOfMatcher<TEntity> : IAnyOfMatcher<TEntity> where TEntity : class, IEntity {
    }

    public class Matcher<TEntity> : IAllOfMatcher<TEntity> where TEntity : class, IEntity {
        int[] _allOf = new int[0];
        int[] _anyOf = new int[0];
        int[] _noneOf = new int[0];

        public string[] componentNames { get; set; }
        /// <summary>
        /// The order is all-of, then any-of, then none-of, with only repeats dropped, so
        /// AllOf(5).NoneOf(2) gives {5, 2}, where Entitas sorts the merged set and gives {2, 5}.
        /// </summary>
        public int[] indices { get { return _allOf.Concat(_anyOf).Concat(_noneOf).Distinct().ToArray(); } }

        public static IAllOfMatcher<TEntity> AllOf(params int[] indices) {
            return new Matcher<TEntity> { _allOf = Set(indices) };
        }

        public static IAllOfMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers) {
            return new Matcher<TEntity> { _allOf = Merge(matchers), componentNames = NamesOf(matchers) };
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params int[] indices) {
            return new Matcher<TEntity> { _anyOf = Set(indices) };
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers) {
            return new Matcher<TEntity> { _anyOf = Merge(matchers), componentNames = NamesOf(matchers) };
        }

        public INoneOfMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers) {
            _noneOf = Merge(matchers);
            componentNames = componentNames ?? NamesOf(matchers);
            return this;
        }

        public bool Matches(TEntity entity) {
            foreach (var i in _allOf) if (!entity.HasComponent(i)) return false;
            foreach (var i in _noneOf) if (entity.HasComponent(i)) return false;
            if (_anyOf.Length == 0) return true;
            foreach (var i in _anyOf) if (entity.HasComponent(i)) return true;
            return false;
        }

        static int[] Set(IEnumerable<int> indices) {
            return indices.Distinct().OrderBy(i => i).ToArray();
        }

        /// <summary>
        /// Every index of every matcher is taken here, whereas Entitas throws when a matcher passed
        /// to AllOf, AnyOf or NoneOf has other than one index.
        /// </summary>
        static int[] Merge(IMatcher<TEntity>[] matchers) {
            return Set(matchers.SelectMany(m => m.indices));
        }

        static string[] NamesOf(IMatcher<TEntity>[] matchers) {
            return matchers.OfType<Matcher<TEntity>>().Select(m => m.componentNames).FirstOrDefault(n => n != null);
        }

        public override bool Equals(object obj) {
            var m = obj as Matcher<TEntity>;
            return m != null && _allOf.SequenceEqual(m._allOf) && _anyOf.SequenceEqual(m._anyOf) && _noneOf.SequenceEqual(m._noneOf);
        }

        public override int GetHashCode() {
            int h = 17;
            foreach (var i in _allOf) h = h * 31 + i;
            h = h * 31 + 1;
            foreach (var i in _anyOf) h = h * 31 + i;
            h = h * 31 + 2;
            foreach (var i in _noneOf) h = h * 31 + i;
            return h;
        }

        public override string ToString() {
            return (Part("AllOf", _allOf) + Part(".AnyOf", _anyOf) + Part(".NoneOf", _noneOf)).TrimStart('.');
        }

        string Part(string name, int[] set) {
            if (set.Length == 0) return "";
            return name + "(" + string.Join(", ", set.Select(i => componentNames != null && i < componentNames.Length ? componentNames[i] : i.ToString())) + ")";
        }
    }
}
