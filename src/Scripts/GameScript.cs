using UnityEngine;

public class GameScript : MonoBehaviour {

public AudioSource music;

	private int scheffel;		// Wie viele Scheffel sind im Laden
	private int population;		// wie gross ist unser Volk?
	private int acker; 		// wie viele Morgen gehören der Stadt
	private int jahr; 		// das Simulationsjahr
	private int scheffelVerfuegbar;		// nachdem Kauf von Land, wie viele Scheffel sind noch verfuegbar
	private int scheffelUebrig; 	// nachdem Kauf von Land, wie viele Scheffel sind noch verfuegbar
	private int ackerVerfuegbar; 	// nachdem Kauf von Land, wie viele Acker sind noch verfuegbar
	private int rattenSchaden; 	// wie viel Schaden haben Ratten verursacht
	private int verhungert; 	// wie viel hongern
	private int verhungertTotal; 	// wie viele hungerten total
	private float verhungertImSchnitt; // wie viel hungerten im Schnitt
	private int babies; 		// wie viele Babys gibt's dieses Jahr
	private int ackerPreis; 	// Preis für 1 Morgen Land
	private int scheffelProAcker; 	// Aktuelle Ernte pro Morgen
	private int ratten; 		// wie viel Schaden haben die Ratten angerichtet
	private int ackerProPerson;
	
	// ERRRORS:: Flags
	
	private bool error;
	private bool plage;
	
	// GAME OVER
	
	private bool gameOver;
	
	// actual Directives
	
	private bool sellAcres;
	private int amountAcres;
	private int amountBushels;
	private int amountSeed;
	
private string endReport;

void Start () {
initGame ();

}

void Update () {

}


public void  initGame ()
{
	
	
	music.loop = true;
	music.Play ();
	
	
	
	gameOver = false;
	
				jahr = 1;
		plage = false;
	    population = 95;		// wie gross ist unser Volk?
		babies = 5; 		// wie viele Babys gibt's dieses Jahr
		scheffelProAcker = 3;
		acker = 1000;		// wie viele Morgen gehören der Stadt
		rattenSchaden = 200; 	// wie viel Schaden haben Ratten verursacht
		verhungert = 0; 	// wie viel hongern
		verhungertTotal = 0; 	// wie viele hungerten total
		verhungertImSchnitt = 0.0f; // wie viel hungerten im Schnitt
		
		// 3 bushels per acre on 1000 acres minus 200 lost to rats leaves 2800 bushels at the
		// start.
		scheffel = scheffelProAcker * acker;
		scheffel = scheffel - rattenSchaden;
		
			scheffelVerfuegbar = scheffel;
			// 95 plus 5 babies gives a starting population of 100, which is the 10 acres per
			// person the end report refers to.
			population = population + babies;
			// The upper bound is exclusive, so the price ranges from 17 to 26.
			ackerPreis = Random.Range(17, 27); 		// Preis für 1 Morgen Land
	
	
			amountSeed = 0;
			amountBushels = 0;
			amountAcres = 0;
	
	
}

// REPORT

public string report()
{
	string returnMessage = string.Empty;
	
returnMessage+="I beg to report to you, oh Pharaoh:\n\n";
returnMessage += "In year "+jahr.ToString ()+" under your divine command\n";

returnMessage += "starved "+verhungert+" people. "+babies+" came to your city.\n";

if (plage) {
	returnMessage += "A horrible plague struck.\n"+"Half the people died.\n";
}
returnMessage += "The population is now "+population.ToString ()+".\n";
returnMessage += "The city now own "+acker.ToString ()+" acres.\n";
returnMessage += "You harvested "+scheffelProAcker+" bushels per acre.\n";
returnMessage += "Rats destroyed "+rattenSchaden+" bushels.\n";
returnMessage += "You now have "+scheffel.ToString ()+" bushels in store.\n";
returnMessage += "Land is trading at "+ackerPreis.ToString()+" bushels per acre.\n";

return returnMessage;
}

// SIMULATOR

public string getAvailableBushels() {
	
	return scheffelUebrig.ToString ();
}

public string getBushels() {
	
	return scheffel.ToString ();
}

public string getAvailableAcres() {
	
	return ackerVerfuegbar.ToString();
}

public string getAcres() {
	
	return acker.ToString();
}

public string getPopulation() {
	
	return population.ToString();
}

public string getStarved() {
	
	
	return verhungert.ToString();
}

public string getYear() {
	
	return jahr.ToString ();
}



public string getEndReport() {
	return endReport;
}


/// <summary>
/// Preview only: it fills scheffelUebrig and ackerVerfuegbar and leaves scheffel and acker
/// untouched. Non-empty text that is not an integer makes Convert.ToInt32 throw.
/// </summary>
public void updateStatusRoll(string _amountBushels, string _amountAcres, string _amountSeed, bool _sellAcres) 
{

	sellAcres = _sellAcres;	// Typ der Operation
	if (_amountAcres != string.Empty) {
		amountAcres = System.Convert.ToInt32 (_amountAcres);	// Anzahl Ackerland
	} else {
		amountAcres = 0;
	}
	if (_amountBushels != string.Empty) {
		amountBushels = System.Convert.ToInt32 (_amountBushels); // Anzahl Getreide
	} else {
		amountBushels = 0;
	}
	if (_amountSeed != string.Empty) {
		amountSeed = System.Convert.ToInt32 (_amountSeed);	// Sätgetreide
	} else {
		amountSeed = 0;
	}
	
	scheffelUebrig = scheffel;
	
	if (_amountBushels != string.Empty) {
	scheffelUebrig = scheffel - System.Convert.ToInt32 (_amountBushels);
	}
	
	if (_amountAcres != string.Empty) {
	// Selling adds acres times price to the stock, while buying subtracts it.
	scheffelUebrig = scheffelUebrig + System.Convert.ToInt32 (_amountAcres)*ackerPreis*(_sellAcres?1:-1);
	}
	
	if (_amountSeed != string.Empty) {
	scheffelUebrig = scheffelUebrig - System.Convert.ToInt32 (_amountSeed);
	}
	
	ackerVerfuegbar = acker;
	
	if (_amountAcres != string.Empty) {
	// Selling removes acres, while buying adds them.
	ackerVerfuegbar = ackerVerfuegbar - System.Convert.ToInt32 (_amountAcres)*(_sellAcres?1:-1);
	}

}

public int doSimulation ()
{
	
	
	// test if input is valid	

			error = false;

				// Spielende	
				if (jahr > 10) {				
				
					// Integer division truncates, e.g. 1000 acres and 100 people give 10.
					ackerProPerson = acker / population;
					
					gameOver = true;
					
					endReport = "Oh godlike Pharao!\n\n";
					endReport+="In your 10 year reign, "+verhungertImSchnitt.ToString ()+"% of the population starved per year on the average.\n";
					endReport+="A total of "+verhungertTotal.ToString ()+" people died.\n";
										endReport+="You started with 10 acres per person and ended with "+ackerProPerson.ToString ()+" acres per person.\n";
					
					if (ackerProPerson < 7 || verhungertImSchnitt > 33)
						endReport+="Due to this extreme mismanagement you had not only to renounce\nthe throne but you have also been declared national dork.\n";
						else if (ackerProPerson < 9 || verhungertImSchnitt > 10)
						endReport+="Your heavy-handed performance smacks of Nero and Ivan IV.\nThe (remaining) people find you an unpleasant ruler and, frankly,\nhate your guts.\n";
						else if (ackerProPerson < 10 || verhungertImSchnitt > 3)
						endReport+="Your performance could have been somewhat better, but, really wasn't too\nbad at all. "+((int)(Random.Range (0.0f, 1.0f)*population)).ToString ()+" people dearly like to see you assasinated but we all have our\ntrivial problems.\n";
						else
						endReport+="A fantastic performance!\nDieter Bohlen, Bruce Darnell and Sylvie van der Fart would be pleased!\n";
								
					endReport+="\nSo long for now.";
					
	
					// Codes: 999 means the reign is over. 1 to 6 reject the inputs before any
					// state changes. 7 means mass starvation. 0 means the year was simulated.
					return 999;
				}				
				
				// Verkaufe soviel acker, wie ich menge Menge auf Vorrat (Scheffel?) habe?
				
				if (amountAcres > acker && sellAcres) {
					return 1;
				}
				
				// soviel acker wie kaufe, wie getreide habe?
				
				if (amountAcres * ackerPreis > scheffel && !sellAcres && amountAcres > 0) return 2; 
				
				// Soviel Getreide verfüttere, wie ich habe?
				if (amountBushels > scheffel+amountAcres*ackerPreis*(sellAcres?1:-1) && amountBushels > 0) {
					return 3;
				}

				// Soviel Saatgetreide kaufe, wie ich habe?
				if (amountSeed > scheffel+amountAcres*ackerPreis*(sellAcres?1:-1) && amountSeed > 0) {
					return 4;
				}
				
				// Soviel Saatgetreide nutze ich, wie ich acker habe, (minus neukäufe/minus verkäufe)?
				if (amountSeed > acker+amountAcres*(sellAcres?-1:1) && amountSeed > 0) {
					
					Debug.Log(amountSeed+" "+acker+" "+amountAcres+" "+amountAcres*(sellAcres?-1:1)+" "+sellAcres);
					
					return 5;
				}
				
				// Soviel Saatgetreide, wie ich leute habe mal 10
				if (amountSeed > population * 10 && amountSeed > 0) {
					return 6;
				}
										
				// Kauf Land?
				if (!sellAcres && amountAcres > 0) {
					scheffel = scheffel - amountAcres * ackerPreis;
					acker = acker + amountAcres;
				}
				
					if (sellAcres && amountAcres > 0) {
					scheffel = scheffel + amountAcres * ackerPreis;
					acker = acker - amountAcres;
				}
				
				// Liefere Getreide ab
				scheffel = scheffel - amountBushels;
				
				// Aernteetrag
				scheffelProAcker = Random.Range (1, 6);
				
				// Liefere Saatgetreide ab
					scheffel = scheffel - amountSeed;
				
				// aus der Aernte das Saatgut wiedergewinnen
					scheffel = scheffel + (scheffelProAcker * amountSeed);
					
					// wenn ich kein Saatgetreide abliefere, krieg ich iscrheffelProAcker auch nicht
					if (amountSeed == 0) {
					// This only affects the reported yield. With no seed, the harvest above has
					// already added nothing.
					scheffelProAcker = 0;
					}
				
				
				// Ratten fressen meine Vorraete
		int ratten = Random.Range (1, 6);
			rattenSchaden = 0;
				// Random.Range(1, 6) yields 1 to 5, so rats eat only on a 2 or a 4, taking a half
				// or a quarter of the stock.
				if (ratten % 2 == 0) {
				rattenSchaden = scheffel / ratten;
				}
				scheffel = scheffel - rattenSchaden;
				
				
				// wie viele Babys wurden geboren?
		babies = (Random.Range (1, 6) * (20 * acker + scheffel) / population / 100) + 1;
			
				// Pest?
				
				plage = false;
				// 15% Chance
			if (Random.Range (1, 100) <= 15) {
					plage = true;	
			population = population / 2;
				}
				
				// wie viele sind verhungert?				
				verhungert = 0;
				// Each person eats 20 bushels, so 2000 fed bushels keep 100 people alive. Only the
				// fed amount counts, not the stored stock.
				int essen = amountBushels / 20;
				
				if (essen < population) {
					verhungert = population - essen;
				}
			
				
				
				// verhungert Total kumulieren
				verhungertTotal = verhungertTotal + verhungert;
				
			
				// Statistik die sagt, wie viel % der Bevölkerung im schnitt verhungert überhaupt!
				verhungertImSchnitt = (((jahr-1)*verhungertImSchnitt)+((verhungert*100)/population))/jahr;	// den Mittelwert aus aktuellem jahr-wert und dem Alt-Mittlewert berechnen
				
			
				
				
				// populaiton verringern
				population = population - verhungert;
				
		
				// Prozessor fährt runter, wenn mehr als 45% der EInzelkomponenten verhunger
			
				if (verhungert > 0.45f * (population + verhungert)) {
					// The starved were already subtracted from population, so adding them back
					// tests against this year's population before starvation. The year is not
					// advanced and no babies are added.
					gameOver = true;
					return 7;
				}
				
				// Babies werden ersetzt				
					population = population + babies;
				
		
				// Neuer Preis für Ackerland
			ackerPreis = Random.Range (17, 27);
			
				// set year plus 1
				jahr = jahr + 1;
				
				return 0;
	
}

}
