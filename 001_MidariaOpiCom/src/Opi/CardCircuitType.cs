/*
 * Card circuits a card can belong to; Other covers any circuit not listed by name. Unlike many
 * enums here, this one sets no XmlType namespace.
 */
namespace Midaria.OpiCom.Opi
{
	public enum CardCircuitType
	{
		AcceptCard,
		AgipCard,
		Amex,
		Aral,
		Aris,
		Aura,
		Aurore,
		BFTCRD,
		BP,
		CartaSi,
		Dankort,
		DEA,
		DealerCard,
		Diners,
		DKV,
		DKVSEL,
		DKVSVG,
		EssoCard,
		EuroCard,
		euroShell,
		EUTRAF,
		GDB,
		GDV,
		ICPINIT,
		ICPNAT,
		Ikano,
		JCB,
		Lomo,
		Maestro,
		MasterCard,
		Metax,
		Metax1,
		NationalDebit,
		PagoBancomat,
		Routex,
		SiteCard,
		UTA,
		VISA,
		Other
	}
}
