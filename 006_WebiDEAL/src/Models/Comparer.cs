/*
 * Treats two XElements as equal when their local names and contextRef values match, ignoring
 * namespace and content; elements without contextRef throw.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml.Linq;

namespace WebiDEAL.Models
{
    public class Comparer : IEqualityComparer<XElement>
    {
        public bool Equals(XElement x, XElement y)
        {
            return x.Name.LocalName == y.Name.LocalName && x.Attribute("contextRef").Value == y.Attribute("contextRef").Value;
        }
        public int GetHashCode(XElement obj)
        {
            return (obj.Name.LocalName + obj.Attribute("contextRef").Value).GetHashCode();
        }
    }
}
