// Stand-in for the CheetNET.Wpf package (not served): calls a handler when its key sequence is
// typed. A sequence is key names separated by spaces ("up up down down left right b a"); arrows
// may also be written as the arrow characters.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace CheetNET.Wpf
{
    public class Cheet
    {
        private readonly List<Mapping> _mappings = new List<Mapping>();

        public void Map(string sequence, Action done)
        {
            _mappings.Add(new Mapping(sequence.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(ParseKey).ToArray(), done));
        }

        public void OnKeyDown(object sender, KeyEventArgs e)
        {
            var key = e.Key == Key.System ? e.SystemKey : e.Key;
            foreach (var mapping in _mappings.ToList())
            {
                mapping.Next(key);
            }
        }

        private static Key ParseKey(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "↑": return Key.Up;
                case "↓": return Key.Down;
                case "←": return Key.Left;
                case "→": return Key.Right;
            }

            if (name.Length == 1 && char.IsDigit(name[0]))
            {
                return Key.D0 + (name[0] - '0');
            }

            if (Enum.TryParse(name, true, out Key key))
            {
                return key;
            }

            throw new ArgumentException($"Unknown key name '{name}'.", nameof(name));
        }

        private sealed class Mapping
        {
            private readonly Key[] _keys;
            private readonly Action _done;
            private int _matched;

            public Mapping(Key[] keys, Action done)
            {
                _keys = keys;
                _done = done;
            }

            public void Next(Key key)
            {
                if (_keys.Length == 0)
                {
                    return;
                }

                if (key != _keys[_matched])
                {
                    _matched = key == _keys[0] ? 1 : 0;
                }
                else
                {
                    _matched++;
                }

                if (_matched == _keys.Length)
                {
                    _matched = 0;
                    _done?.Invoke();
                }
            }
        }
    }
}
