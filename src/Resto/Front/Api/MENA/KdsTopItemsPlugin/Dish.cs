/*
 * Represents a kitchen product as a value keyed by Id, so order items can be grouped and summed
 * per product; equality and hashing ignore Name, so two instances with one Id but different names
 * count as the same dish.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Windows;
using System.Windows.Controls;
using Resto.Front.Api.Attributes;
namespace Resto.Front.Api.MENA.KdsTopItemsPlugin
{
    public class Dish
	{
		public Guid Id { get; }
		public string Name { get; }

		public Dish(Guid id, string name)
		{
			Id = id;
			Name = name;
		}

		public override bool Equals(object obj)
		{
			if (!(obj is Dish other)) return false;
			return Id == other.Id;
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}

		public override string ToString()
		{
			return $"{Name} (Id: {Id})";
		}
	}
}
