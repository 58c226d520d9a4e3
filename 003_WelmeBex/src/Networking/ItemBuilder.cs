/*
 * A Domain.TableMapping over a bi.LocalizedText, which it passes to the base and also keeps. A
 * handler text is loaded once from resources, and the nested exception formats an App.Data2.ej
 * item into a resource message.
 */
using System;

namespace Networking
{
    internal class ItemBuilder : Domain.TableMapping
    {
        private static readonly string handlerText;

        private readonly bi.LocalizedText localizedText;

        internal ItemBuilder(int[] ids, string name, bi.LocalizedText text, Domain.ais source, Tokens.AdapterOptions options)
            : base(ids, name, text, source, options)
        {
            localizedText = text;
        }

        static ItemBuilder()
        {
            handlerText = (string)App.Core.ResourceLookup.akgy();
        }

        private class ItemValidationException : Exception
        {
            internal ItemValidationException(App.Data2.ej item)
                : base(string.Format((string)App.Core.ResourceLookup.ahcn(), (object)item))
            {
            }
        }
    }
}
