/// <summary>
/// Tracks which of up to four variants is worn in each of three item slots, and shows it as a frame
/// of that slot's sprite animator. The static item*_Current fields hold the selection, with -1
/// meaning none, and are shared by all instances. The useitemN_M handlers pass frame indices 0 to 3
/// to the matching update method. reload reapplies the stored selection after a reset.
/// </summary>
public class dressUnitScript : UnityEngine.MonoBehaviour{


// 0 - part1
// 1 - part2
// 2 - part3
// 3 - part4
public static int item1_Current=-1,item2_Current=-1,item3_Current=-1;

public tk2dSpriteAnimator item1_anim,item2_anim,item3_anim;



public UnityEngine.GameObject item1_Parent,item2_Parent,item3_Parent;

	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Each animator is reparented only when its parent object is assigned. After that, all
	/// selections are cleared and all three animators are hidden.
	/// </summary>
	public void reset(){
		if(item1_Parent!=null){
			item1_anim.transform.parent=item1_Parent.transform;
		}
		if(item2_Parent!=null){
			item2_anim.transform.parent=item2_Parent.transform;
		}
		if(item3_Parent!=null){
			item3_anim.transform.parent=item3_Parent.transform;
		}

		item1_Current=-1;
		item2_Current=-1;
		item3_Current=-1;
		item1_anim.gameObject.SetActive(false);
		item2_anim.gameObject.SetActive(false);
		item3_anim.gameObject.SetActive(false);
	}

	public void reload(){
		// The selections are copied first because reset sets all three statics to -1.
		int item1_Current_temp=item1_Current;
		int item2_Current_temp=item2_Current;
		int item3_Current_temp=item3_Current;

		reset();

		updateitem1(item1_Current_temp);
		updateitem2(item2_Current_temp);
		updateitem3(item3_Current_temp);
	}

	public void useitem1_1(){
		updateitem1(0);	
	}

	public void useitem1_2(){
		updateitem1(1);
	}

	public void useitem1_3(){
		updateitem1(2);
	}
	
	public void useitem1_4(){
		updateitem1(3);
	}



	public void useitem3_1(){
		updateitem3(0);	
	}
	
	public void useitem3_2(){
		updateitem3(1);
	}
	
	public void useitem3_3(){
		updateitem3(2);
	}
	
	public void useitem3_4(){
		updateitem3(3);
	}


	public void useitem2_1(){
		updateitem2(0);	
	}
	
	public void useitem2_2(){
		updateitem2(1);
	}
	
	public void useitem2_3(){
		updateitem2(2);
	}
	
	public void useitem2_4(){
		updateitem2(3);
	}
	/// <summary>
	/// Works as a toggle. Picking the worn variant again hides it and stores -1, while any other
	/// index shows that frame. For example, with current 2, a call with 2 gives -1 and a call with
	/// 0 gives 0.
	/// </summary>
	private void updateitem1(int itemID){

		UnityEngine.Debug.Log(itemID+" "+item1_Current);
		if(itemID==item1_Current){
			item1_anim.gameObject.SetActive(false);
			item1_Current=-1;
		}else{
			item1_anim.gameObject.SetActive(true);

		item1_anim.SetFrame(itemID);

		item1_Current=itemID;
		}

	}

	private void updateitem2(int itemID){
		if(itemID==item2_Current){
			item2_anim.gameObject.SetActive(false);
			item2_Current=-1;
		}else{
		item2_anim.gameObject.SetActive(true);
		
		item2_anim.SetFrame(itemID);
		
		item2_Current=itemID;
		}
	}

	private void updateitem3(int itemID){

		if(itemID==item3_Current){
			item3_anim.gameObject.SetActive(false);

		item3_Current=-1;
		}else{
		item3_anim.gameObject.SetActive(true);
		
		item3_anim.SetFrame(itemID);
		
		item3_Current=itemID;
		}
	}
	// Update is called once per frame
	void Update () {	
	}
}
