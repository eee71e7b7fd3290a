/*
 * Plain id, name and text-id triple for lookup lists.
 */
using System;
using System.Linq;

namespace API
{
    public class Lookup
    {
        public int Id { get; set; }
        public String Name { get; set; }
        public String TextId { get; set; }
    }
}
