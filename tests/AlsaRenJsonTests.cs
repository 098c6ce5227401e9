/*
 * Pins down the text that AlsaRenJson.Instance.ToJson and Debugger.ObjectToString produce. Every
 * result starts with 解析=. Objects become {TypeName:Prop:value,...} with their properties in
 * declared order, sequences become [..], and dictionaries become lists of {k:..,v:..}. Strings are
 * written unquoted but escaped. Each test compares an exact string, so changing separators,
 * property order or escaping breaks it.
 */
using System;
using System.Collections.Generic;
using Xunit;

// Debugger's switches and filters, the console and AlsaRenJson's one instance are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AlsaRenJsonTests
{
    enum Kind { Sword }

    class Item
    {
        public string Name { get; set; } = "Alsa";
        public int Level { get; set; } = 7;
        public bool Active { get; set; } = true;
        public Kind Kind { get; set; } = Kind.Sword;
        public List<string> Tags { get; set; } = new List<string> { "a", "b" };
        public Item Next { get; set; }
    }

    struct Vec
    {
        public int X { get; set; }
        /// <summary>
        /// Normalized returns another Vec, so writing it meets a type that is already being
        /// written, and it shows only as {Vec:}.
        /// </summary>
        public Vec Normalized => new Vec { X = Math.Sign(X) };
        public int Hidden { private get; set; }
        public int WriteOnly { set { } }
        public int this[int i] => i;
    }

    static string Json(object o) => AlsaRenJson.Instance.ToJson(o);

    [Fact]
    public void ObjectToStringSerializesEveryProperty()
    {
        // Emptying the inner Tags lets the nested object be told apart: it shows Tags:[] and ends
        // with Next:null.
        var item = new Item { Next = new Item { Tags = new List<string>() } };
        Assert.Equal("解析={Item:Name:Alsa,Level:7,Active:true,Kind:Sword,Tags:[a,b],Next:" +
            "{Item:Name:Alsa,Level:7,Active:true,Kind:Sword,Tags:[],Next:null}}", Debugger.ObjectToString(item));
        // a reference back to an object being written, or a value of a type being written, is not expanded again
        item.Next.Next = item;
        Assert.Equal("解析={Item:Name:Alsa,Level:7,Active:true,Kind:Sword,Tags:[a,b],Next:" +
            "{Item:Name:Alsa,Level:7,Active:true,Kind:Sword,Tags:[],Next:{Item:}}}", Debugger.ObjectToString(item));
        // properties without a public getter, and indexers, are left out
        Assert.Equal("解析={Vec:X:3,Normalized:{Vec:}}", Debugger.ObjectToString(new Vec { X = 3 }));
    }

    [Fact]
    public void StringsAreEscaped()
    {
        Assert.Equal(@"解析=a\tb\rc\nd\""e\\f\u00E9\u4E2D", Json("a\tb\rc\nd\"e\\fé中"));
        Assert.Equal(@"解析=\n", Json('\n'));
    }

    [Fact]
    public void DictionariesArraysAndListsHaveTheirForms()
    {
        Assert.Equal("解析=[{k:a,v:1},{k:b,v:[2,3]}]", Json(new Dictionary<string, object> { ["a"] = 1, ["b"] = new[] { 2, 3 } }));
        Assert.Equal("解析=[1,2,3]", Json(new[] { 1, 2, 3 }));
        Assert.Equal("解析=[x,null]", Json(new List<string> { "x", null }));
    }

    [Fact]
    public void NullBoolDateAndBytesHaveTheirForms()
    {
        Assert.Equal("解析=null", Json(null));
        Assert.Equal("解析=false", Json(false));
        Assert.Equal("解析=2026-01-02 13:04:05", Json(new DateTime(2026, 1, 2, 13, 4, 5)));
        // A byte array is written as one Base64 string, not as a bracketed list of numbers like
        // other arrays.
        Assert.Equal("解析=AQID", Json(new byte[] { 1, 2, 3 }));
    }
}
