/*
 * Resolves a player's chosen paints for a ship to Unity colours, using the ship's defaults for
 * "default" or unknown ids, and writes them to a model's renderers.
 */
using UnityEngine;

/// <summary>
/// Tints a ship model: the primary colour goes to every Renderer's first material, the secondary
/// to its second.
/// </summary>
public class ShipPainter
{
	public static Color getPrimaryColor(Player player, Spaceship ship)
	{
		ShipColor c = ShipColor.get(ship.getPrimaryColor(player));
		// A stored id missing from the catalogue also falls back to the ship's default.
		return c == null || c.id == ShipColor.DEFAULT ? ship.getDefaultPrimaryColor() : c.toColor();
	}

	public static Color getSecondaryColor(Player player, Spaceship ship)
	{
		ShipColor c = ShipColor.get(ship.getSecondaryColor(player));
		return c == null || c.id == ShipColor.DEFAULT ? ship.getDefaultSecondaryColor() : c.toColor();
	}

	public static void paintPrimary(Player player, Spaceship ship, GameObject model)
	{
		paint(model, 0, getPrimaryColor(player, ship));
	}

	public static void paintSecondary(Player player, Spaceship ship, GameObject model)
	{
		paint(model, 1, getSecondaryColor(player, ship));
	}

	private static void paint(GameObject model, int slot, Color color)
	{
		if (model == null) {
			return;
		}
		foreach (Renderer r in model.GetComponentsInChildren<Renderer>()) {
			Material[] materials = r.materials;
			// Renderers with fewer materials than the slot, or an empty slot, are left alone.
			if (materials != null && slot < materials.Length && materials[slot] != null) {
				materials[slot].color = color;
			}
		}
	}
}
