public class Static_TaskItem 
{
	//强娶美女1
	public const int t1 = 1;
	//强娶美女2
	public const int t2 = 2;
	//强娶美女3
	public const int t3 = 3;
	//强娶美女4
	public const int t4 = 4;
	//强娶美女5
	public const int t5 = 5;
	//杀人诛心1
	public const int t6 = 6;
	//杀人诛心2
	public const int t7 = 7;
	//杀人诛心3
	public const int t8 = 8;
	//杀人诛心4
	public const int t9 = 9;
	//杀人诛心5
	public const int t10 = 10;
	//傲世九天1
	public const int t11 = 11;
	//傲世九天2
	public const int t12 = 12;
	//傲世九天3
	public const int t13 = 13;
	//傲世九天4
	public const int t14 = 14;
	//傲世九天5
	public const int t15 = 15;
	//梦魔附身1
	public const int t16 = 16;
	//梦魔附身2
	public const int t17 = 17;
	//梦魔附身3
	public const int t18 = 18;
	//梦魔附身4
	public const int t19 = 19;
	//梦魔附身5
	public const int t20 = 20;
	//逆天武神1
	public const int t21 = 21;
	//逆天武神2
	public const int t22 = 22;
	//逆天武神3
	public const int t23 = 23;
	//逆天武神4
	public const int t24 = 24;
	//逆天武神5
	public const int t25 = 25;
	//银龙灵体1
	public const int t26 = 26;
	//银龙灵体2
	public const int t27 = 27;
	//银龙灵体3
	public const int t28 = 28;
	//银龙灵体4
	public const int t29 = 29;
	//银龙灵体5
	public const int t30 = 30;
	//狂暴战躯1
	public const int t31 = 31;
	//狂暴战躯2
	public const int t32 = 32;
	//狂暴战躯3
	public const int t33 = 33;
	//狂暴战躯4
	public const int t34 = 34;
	//狂暴战躯5
	public const int t35 = 35;
	//火焰领域1
	public const int t36 = 36;
	//火焰领域2
	public const int t37 = 37;
	//火焰领域3
	public const int t38 = 38;
	//火焰领域4
	public const int t39 = 39;
	//火焰领域5
	public const int t40 = 40;
	//嗜血巨躯1
	public const int t41 = 41;
	//嗜血巨躯2
	public const int t42 = 42;
	//嗜血巨躯3
	public const int t43 = 43;
	//嗜血巨躯4
	public const int t44 = 44;
	//嗜血巨躯5
	public const int t45 = 45;
	//嗜血巨躯1
	public const int t46 = 46;
	//嗜血巨躯2
	public const int t47 = 47;
	//嗜血巨躯3
	public const int t48 = 48;
	//嗜血巨躯4
	public const int t49 = 49;
	//嗜血巨躯5
	public const int t50 = 50;
	//凌厉战袍1
	public const int t51 = 51;
	//凌厉战袍2
	public const int t52 = 52;
	//凌厉战袍3
	public const int t53 = 53;
	//凌厉战袍4
	public const int t54 = 54;
	//凌厉战袍5
	public const int t55 = 55;
	//绑定1
	public const int t56 = 56;
	//绑定2
	public const int t57 = 57;
	//绑定3
	public const int t58 = 58;
	//绑定4
	public const int t59 = 59;
	//绑定5
	public const int t60 = 60;
	//威武神甲1
	public const int t61 = 61;
	//威武神甲2
	public const int t62 = 62;
	//威武神甲3
	public const int t63 = 63;
	//威武神甲4
	public const int t64 = 64;
	//威武神甲5
	public const int t65 = 65;
	//威武神甲1
	public const int t66 = 66;
	//威武神甲2
	public const int t67 = 67;
	//威武神甲3
	public const int t68 = 68;
	//威武神甲4
	public const int t69 = 69;
	//威武神甲5
	public const int t70 = 70;
	//雨冰战斗套3级（绑定）
	public const int t71 = 71;
	//雨冰战斗套5级（绑定）
	public const int t72 = 72;
	//雨冰战斗套7级（绑定）
	public const int t73 = 73;
	//雨冰战斗套8级（绑定）
	public const int t74 = 74;
	//雨冰战斗套10级（绑定）
	public const int t75 = 75;
	//绑定1
	public const int t76 = 76;
	//绑定2
	public const int t77 = 77;
	//绑定3
	public const int t78 = 78;
	//绑定4
	public const int t79 = 79;
	//绑定5
	public const int t80 = 80;
	//绑定1
	public const int t81 = 81;
	//绑定2
	public const int t82 = 82;
	//绑定3
	public const int t83 = 83;
	//绑定4
	public const int t84 = 84;
	//绑定5
	public const int t85 = 85;
	//绑定1
	public const int t86 = 86;
	//绑定2
	public const int t87 = 87;
	//绑定3
	public const int t88 = 88;
	//绑定4
	public const int t89 = 89;
	//绑定5
	public const int t90 = 90;
	//绑定1
	public const int t91 = 91;
	//绑定2
	public const int t92 = 92;
	//绑定3
	public const int t93 = 93;
	//绑定4
	public const int t94 = 94;
	//绑定5
	public const int t95 = 95;
	//绑定1
	public const int t96 = 96;
	//绑定2
	public const int t97 = 97;
	//绑定3
	public const int t98 = 98;
	//绑定4
	public const int t99 = 99;
	//绑定5
	public const int t100 = 100;
	//绑定1
	public const int t101 = 101;
	//绑定2
	public const int t102 = 102;
	//绑定3
	public const int t103 = 103;
	//绑定4
	public const int t104 = 104;
	//绑定5
	public const int t105 = 105;
	//绑定1
	public const int t106 = 106;
	//绑定2
	public const int t107 = 107;
	//绑定3
	public const int t108 = 108;
	//绑定4
	public const int t109 = 109;
	//绑定5
	public const int t110 = 110;
	//绑定1
	public const int t111 = 111;
	//绑定2
	public const int t112 = 112;
	//绑定3
	public const int t113 = 113;
	//绑定4
	public const int t114 = 114;
	//绑定5
	public const int t115 = 115;
	//绑定1
	public const int t116 = 116;
	//绑定2
	public const int t117 = 117;
	//绑定3
	public const int t118 = 118;
	//绑定4
	public const int t119 = 119;
	//绑定5
	public const int t120 = 120;
	//绑定1
	public const int t121 = 121;
	//绑定2
	public const int t122 = 122;
	//绑定3
	public const int t123 = 123;
	//绑定4
	public const int t124 = 124;
	//绑定5
	public const int t125 = 125;
	//绑定1
	public const int t126 = 126;
	//绑定2
	public const int t127 = 127;
	//绑定3
	public const int t128 = 128;
	//绑定4
	public const int t129 = 129;
	//绑定5
	public const int t130 = 130;
	//绑定1
	public const int t131 = 131;
	//绑定2
	public const int t132 = 132;
	//绑定3
	public const int t133 = 133;
	//绑定4
	public const int t134 = 134;
	//绑定5
	public const int t135 = 135;
	//绑定1
	public const int t136 = 136;
	//绑定2
	public const int t137 = 137;
	//绑定3
	public const int t138 = 138;
	//绑定4
	public const int t139 = 139;
	//绑定5
	public const int t140 = 140;
	//绑定1
	public const int t141 = 141;
	//绑定2
	public const int t142 = 142;
	//绑定3
	public const int t143 = 143;
	//绑定4
	public const int t144 = 144;
	//绑定5
	public const int t145 = 145;
	//绑定1
	public const int t146 = 146;
	//绑定2
	public const int t147 = 147;
	//绑定3
	public const int t148 = 148;
	//绑定4
	public const int t149 = 149;
	//绑定5
	public const int t150 = 150;
	//绑定1
	public const int t151 = 151;
	//绑定2
	public const int t152 = 152;
	//绑定3
	public const int t153 = 153;
	//绑定4
	public const int t154 = 154;
	//绑定5
	public const int t155 = 155;
	//绑定1
	public const int t156 = 156;
	//绑定2
	public const int t157 = 157;
	//绑定3
	public const int t158 = 158;
	//绑定4
	public const int t159 = 159;
	//绑定5
	public const int t160 = 160;
	//绑定1
	public const int t161 = 161;
	//绑定2
	public const int t162 = 162;
	//绑定3
	public const int t163 = 163;
	//绑定4
	public const int t164 = 164;
	//绑定5
	public const int t165 = 165;
	//绑定1
	public const int t166 = 166;
	//绑定2
	public const int t167 = 167;
	//绑定3
	public const int t168 = 168;
	//绑定4
	public const int t169 = 169;
	//绑定5
	public const int t170 = 170;
	//绑定1
	public const int t171 = 171;
	//绑定2
	public const int t172 = 172;
	//绑定3
	public const int t173 = 173;
	//绑定4
	public const int t174 = 174;
	//绑定5
	public const int t175 = 175;
	//绑定1
	public const int t176 = 176;
	//绑定2
	public const int t177 = 177;
	//绑定3
	public const int t178 = 178;
	//绑定4
	public const int t179 = 179;
	//绑定5
	public const int t180 = 180;
	//绑定1
	public const int t181 = 181;
	//绑定2
	public const int t182 = 182;
	//绑定3
	public const int t183 = 183;
	//绑定4
	public const int t184 = 184;
	//绑定5
	public const int t185 = 185;
	//绑定1
	public const int t186 = 186;
	//绑定2
	public const int t187 = 187;
	//绑定3
	public const int t188 = 188;
	//绑定4
	public const int t189 = 189;
	//绑定5
	public const int t190 = 190;
	//绑定1
	public const int t191 = 191;
	//绑定2
	public const int t192 = 192;
	//绑定3
	public const int t193 = 193;
	//绑定4
	public const int t194 = 194;
	//绑定5
	public const int t195 = 195;
	//绑定1
	public const int t196 = 196;
	//绑定2
	public const int t197 = 197;
	//绑定3
	public const int t198 = 198;
	//绑定4
	public const int t199 = 199;
	//绑定5
	public const int t200 = 200;
	//绑定1
	public const int t201 = 201;
	//绑定2
	public const int t202 = 202;
	//绑定3
	public const int t203 = 203;
	//绑定4
	public const int t204 = 204;
	//绑定5
	public const int t205 = 205;
	//绑定1
	public const int t206 = 206;
	//绑定2
	public const int t207 = 207;
	//绑定3
	public const int t208 = 208;
	//绑定4
	public const int t209 = 209;
	//绑定5
	public const int t210 = 210;
	//绑定1
	public const int t211 = 211;
	//绑定2
	public const int t212 = 212;
	//绑定3
	public const int t213 = 213;
	//绑定4
	public const int t214 = 214;
	//绑定5
	public const int t215 = 215;
	//绑定1
	public const int t216 = 216;
	//绑定2
	public const int t217 = 217;
	//绑定3
	public const int t218 = 218;
	//绑定4
	public const int t219 = 219;
	//绑定5
	public const int t220 = 220;
	//绑定1
	public const int t221 = 221;
	//绑定2
	public const int t222 = 222;
	//绑定3
	public const int t223 = 223;
	//绑定4
	public const int t224 = 224;
	//绑定5
	public const int t225 = 225;
	//绑定1
	public const int t226 = 226;
	//绑定2
	public const int t227 = 227;
}

public class Static_TaskType {
	//杀人诛心
	public const int taskType1 = 1;
	//傲世九天
	public const int taskType2 = 2;
	//梦魔附身
	public const int taskType3 = 3;
	//逆天武神
	public const int taskType4 = 4;
	//银龙灵体
	public const int taskType5 = 5;
	//狂暴战躯
	public const int taskType6 = 6;
}

public class Static_Thing {
	//魅惑英魂1
	public const int tinysoul = 1;
	//奶娘の英魂
	public const int amsoul = 2;
	//霓裳の英魂
	public const int snipersoul = 3;
	//皓月の英魂
	public const int juggsoul = 4;
	//玲珑の英魂
	public const int linasoul = 5;
	//魅影の英魂1
	public const int silsoul = 6;
	//素纯の英魂
	public const int bmsoul = 7;
	//迅雷の英魂
	public const int soul1 = 8;
	//烈阳の英魂
	public const int soul2 = 9;
	//月影の英魂
	public const int soul3 = 10;
	//风逸の英魂
	public const int soul4 = 11;
	//舞剑の英魂
	public const int pasoul = 12;
	//冥眸の英魂
	public const int drsoul = 13;
	//傲世の英魂
	public const int cmsoul = 14;
	//魅惑英魂2
	public const int soul5 = 15;
	//魅惑英魂3
	public const int soul6 = 16;
	//魅惑英魂4
	public const int soul7 = 17;
	//魅惑英魂5
	public const int soul8 = 18;
	//百步穿杨の英魂
	public const int axesoul = 19;
	//魅惑英魂1
	public const int soul9 = 20;
	//魅惑英魂2
	public const int soul10 = 21;
	//魅惑英魂3
	public const int soul11 = 22;
	//魅惑英魂4
	public const int soul12 = 23;
	//魅惑英魂5
	public const int soul13 = 24;
	//金光人の英魂
	public const int pomsoul = 25;
	//魅惑英魂1
	public const int soul14 = 26;
	//魅惑英魂2
	public const int soul15 = 27;
	//魅惑英魂3
	public const int soul16 = 28;
	//魅惑英魂4
	public const int soul17 = 29;
	//魅惑英魂5
	public const int soul18 = 30;
	//魅惑英魂1
	public const int soul19 = 31;
	//魅惑英魂2
	public const int soul20 = 32;
	//魅惑英魂3
	public const int soul21 = 33;
	//魅惑英魂4
	public const int soul22 = 34;
	//魅惑英魂5
	public const int soul23 = 35;
	//魅惑英魂1
	public const int soul24 = 36;
	//魅惑英魂2
	public const int soul25 = 37;
	//魅惑英魂3
	public const int soul26 = 38;
	//魅惑英魂4
	public const int soul27 = 39;
	//魅惑英魂5
	public const int soul28 = 40;
	//魅惑英魂1
	public const int soul29 = 41;
	//魅惑英魂2
	public const int soul30 = 42;
	//魅惑英魂3
	public const int soul31 = 43;
	//杨柳の英魂
	public const int A1soulsoul = 151;
	//月轮の英魂
	public const int A2soulsoul = 152;
	//婉转の英魂
	public const int A3soulsoul = 153;
	//芳香の英魂
	public const int A4soulsoul = 154;
	//渴望の英魂
	public const int A5soulsoul = 155;
	//望天の英魂
	public const int A6soulsoul = 156;
	//迷离の英魂
	public const int A7soulsoul = 157;
	//玄机の英魂
	public const int A8soulsoul = 158;
	//凤鸣の英魂
	public const int A9soulsoul = 159;
	//龙凯の英魂
	public const int A10soulsoul = 160;
	//无垢の英魂
	public const int A11soulsoul = 161;
	//喵喵の英魂
	public const int A12soulsoul = 162;
	//蹁跹の英魂
	public const int A13soulsoul = 163;
	//竹息の英魂
	public const int A14soulsoul = 164;
	//沉默の英魂
	public const int A15soulsoul = 165;
	//断脉の英魂
	public const int A16soulsoul = 166;
	//冬云の英魂
	public const int A17soulsoul = 167;
	//星晨の英魂
	public const int A18soulsoul = 168;
	//旋律の英魂
	public const int A19soulsoul = 169;
	//点睛の英魂
	public const int A20soulsoul = 170;
	//绯色の英魂
	public const int A21soulsoul = 171;
	//坦然の英魂
	public const int A22soulsoul = 172;
	//如狼の塔卡牌
	public const int rushCard = 173;
	//桀骜の英魂
	public const int A24soulsoul = 174;
	//飘逸の英魂
	public const int A25soulsoul = 175;
	//嗜酒の英魂
	public const int A26soulsoul = 176;
	//奶咾の血脉
	public const int naiLao = 177;
	//不羞の血脉
	public const int buXiu = 178;
	//迅捷の英魂
	public const int A29soulsoul = 179;
	//羽翎の英魂
	public const int A30soulsoul = 180;
	//未名の英魂
	public const int A31soulsoul = 181;
	//罪秽の英魂
	public const int A32soulsoul = 182;
	//愚昧の英魂
	public const int A33soulsoul = 183;
	//孤绝の英魂
	public const int A34soulsoul = 184;
	//烦躁の英魂
	public const int A35soulsoul = 185;
	//虚妄の英魂
	public const int A36soulsoul = 186;
	//温柔の英魂
	public const int A37soulsoul = 187;
	//慵懒の英魂
	public const int A38soulsoul = 188;
	//涩情の英魂
	public const int A39soulsoul = 189;
	//幻梦の英魂
	public const int A40soulsoul = 190;
	//封锁の英魂
	public const int A41soulsoul = 191;
	//沉眠の英魂
	public const int A42soulsoul = 192;
	//咬定の英魂
	public const int A43soulsoul = 193;
	//溶火の英魂
	public const int A44soulsoul = 194;
	//腾崖の英魂
	public const int A45soulsoul = 195;
	//月儿の英魂
	public const int A46soulsoul = 196;
	//御风の英魂
	public const int A47soulsoul = 197;
	//凝水の英魂
	public const int A48soulsoul = 198;
	//晴云の英魂
	public const int A49soulsoul = 199;
	//林溪の英魂
	public const int A50soulsoul = 200;
	//俏丽の英魂
	public const int A51soulsoul = 201;
	//青璃の英魂
	public const int A52soulsoul = 202;
	//缭绕の英魂
	public const int A53soulsoul = 203;
	//芍药の英魂
	public const int A54soulsoul = 204;
	//容烈の英魂
	public const int A55soulsoul = 205;
	//鹊桥の英魂
	public const int A56soulsoul = 206;
	//茉莉の英魂
	public const int A57soulsoul = 207;
	//吟铃の英魂
	public const int A58soulsoul = 208;
	//暖念の英魂
	public const int A59soulsoul = 209;
	//罪宿の英魂
	public const int A60soulsoul = 210;
	//桃羽の英魂
	public const int A61soulsoul = 211;
	//锦枝の英魂
	public const int A62soulsoul = 212;
	//垂柳の英魂
	public const int A63soulsoul = 213;
	//纠结の英魂
	public const int A64soulsoul = 214;
	//蜷缩の英魂
	public const int A65soulsoul = 251;
	//婷婷の英魂
	public const int A66soulsoul = 252;
	//幽露の英魂
	public const int A67soulsoul = 253;
	//嬉游の英魂
	public const int A68soulsoul = 254;
	//葭斯の英魂
	public const int A69soulsoul = 255;
	//嫣然の英魂
	public const int A70soulsoul = 256;
	//晨梦の英魂
	public const int A71soulsoul = 257;
	//托小の英魂
	public const int A72soulsoul = 258;
	//菲玄の英魂
	public const int A73soulsoul = 259;
	//芷芍の英魂
	public const int A74soulsoul = 260;
	//静静の英魂
	public const int A75soulsoul = 261;
	//初月の英魂
	public const int A76soulsoul = 262;
	//汀兰の英魂
	public const int A77soulsoul = 263;
	//蓝兮の英魂
	public const int A78soulsoul = 264;
	//银枝の英魂
	public const int A79soulsoul = 265;
	//菡荷の英魂
	public const int A80soulsoul = 266;
	//婉晚の英魂
	public const int A81soulsoul = 267;
	//洛兮の英魂
	public const int A82soulsoul = 268;
	//邬伊の英魂
	public const int A83soulsoul = 269;
	//沧璃の英魂
	public const int A84soulsoul = 270;
	//遥柔の英魂
	public const int A85soulsoul = 271;
	//娉婷の英魂
	public const int A86soulsoul = 272;
	//悠露の英魂
	public const int A87soulsoul = 273;
	//苡若の英魂
	public const int A88soulsoul = 274;
	//渭盈の英魂
	public const int A89soulsoul = 275;
	//辀舞の英魂
	public const int A90soulsoul = 276;
	//羽曦の英魂
	public const int A91soulsoul = 277;
	//乔灿の英魂
	public const int A92soulsoul = 278;
	//璇楠の英魂
	public const int A93soulsoul = 279;
	//琳璃の英魂
	public const int A94soulsoul = 280;
	//琇珊の英魂
	public const int A95soulsoul = 281;
	//子栎の英魂
	public const int A96soulsoul = 282;
	//紫苡の英魂
	public const int A97soulsoul = 283;
	//骏绸の英魂
	public const int A98soulsoul = 284;
	//锦瑞の英魂
	public const int A99soulsoul = 285;
	//晶源の英魂
	public const int A100soulsoul = 286;
	//鹤决の英魂
	public const int A101soulsoul = 287;
	//光琛の英魂
	public const int A102soulsoul = 288;
	//远恒の英魂
	public const int A103soulsoul = 289;
	//俊迈の英魂
	public const int A104soulsoul = 290;
	//乐毅の英魂
	public const int A105soulsoul = 291;
	//君睿の英魂
	public const int A106soulsoul = 292;
	//鸣璟の英魂
	public const int A107soulsoul = 293;
	//立果の英魂
	public const int A108soulsoul = 294;
	//行简の英魂
	public const int A109soulsoul = 295;
	//致远の英魂
	public const int A110soulsoul = 296;
	//景天の英魂
	public const int A111soulsoul = 297;
	//陵海の英魂
	public const int A112soulsoul = 298;
	//裕德の英魂
	public const int A113soulsoul = 299;
	//龙辉の英魂
	public const int A114soulsoul = 300;
	//聪睿の英魂
	public const int A115soulsoul = 301;
	//台焕の英魂
	public const int A116soulsoul = 302;
	//爵钧の英魂
	public const int A117soulsoul = 303;
	//嘉福の英魂
	public const int A118soulsoul = 304;
	//驰笑の英魂
	public const int A119soulsoul = 305;
	//祥宇の英魂
	public const int A120soulsoul = 306;
	//方正の英魂
	public const int A121soulsoul = 307;
	//沉稳の英魂
	public const int A122soulsoul = 308;
	//长庚の英魂
	public const int A123soulsoul = 309;
	//浩初の英魂
	public const int A124soulsoul = 310;
	//皓轩の英魂
	public const int A125soulsoul = 311;
	//健柏の英魂
	public const int A126soulsoul = 312;
	//弘毅の英魂
	public const int A127soulsoul = 313;
	//君泽の英魂
	public const int A128soulsoul = 314;
	//冬任の英魂
	public const int A129soulsoul = 315;
	//衡允の英魂
	public const int A130soulsoul = 316;
	//惠素の英魂
	public const int A131soulsoul = 317;
	//嘉许の英魂
	public const int A132soulsoul = 318;
	//承君の英魂
	public const int A133soulsoul = 319;
	//天宇の英魂
	public const int A134soulsoul = 320;
	//达明の英魂
	public const int A135soulsoul = 321;
	//定坤の英魂
	public const int A136soulsoul = 322;
	//牧阳の英魂
	public const int A137soulsoul = 323;
	//震渊の英魂
	public const int A138soulsoul = 324;
	//智睿の英魂
	public const int A139soulsoul = 325;
	//立本の英魂
	public const int A140soulsoul = 326;
	//康学の英魂
	public const int A141soulsoul = 327;
	//厚薇の英魂
	public const int A142soulsoul = 328;
	//嘉熙の英魂
	public const int A143soulsoul = 329;
	//昆鸣の英魂
	public const int A144soulsoul = 330;
	//聚贤の英魂
	public const int A145soulsoul = 331;
	//慈懿の英魂
	public const int A146soulsoul = 332;
	//学义の英魂
	public const int A147soulsoul = 333;
	//和蔼の英魂
	public const int A148soulsoul = 334;
	//毅轩の英魂
	public const int A149soulsoul = 335;
	//韦绅の英魂
	public const int A150soulsoul = 336;
	//宏宸の英魂
	public const int A151soulsoul = 337;
	//智壳の英魂
	public const int A152soulsoul = 338;
	//冕倬の英魂
	public const int A153soulsoul = 339;
	//沛然の英魂
	public const int A154soulsoul = 340;
	//智林の英魂
	public const int A155soulsoul = 341;
	//稷准の英魂
	public const int A156soulsoul = 342;
	//锡贶の英魂
	public const int A157soulsoul = 343;
	//嘉平の英魂
	public const int A158soulsoul = 344;
	//懿轩の英魂
	public const int A159soulsoul = 345;
	//熙葱の英魂
	public const int A160soulsoul = 346;
	//延福の英魂
	public const int A161soulsoul = 347;
	//端良の英魂
	public const int A162soulsoul = 348;
	//逸承の英魂
	public const int A163soulsoul = 349;
	//德明の英魂
	public const int A164soulsoul = 350;
	//邦馨の英魂
	public const int A165soulsoul = 351;
	//敬熙の英魂
	public const int A166soulsoul = 352;
	//光熙の英魂
	public const int A167soulsoul = 353;
	//建柏の英魂
	public const int A168soulsoul = 354;
	//睿明の英魂
	public const int A169soulsoul = 355;
	//晓轩の英魂
	public const int A170soulsoul = 356;
	//浩繁の英魂
	public const int A171soulsoul = 357;
	//俊德の英魂
	public const int A172soulsoul = 358;
	//熙微の英魂
	public const int A173soulsoul = 359;
	//光霁の英魂
	public const int A174soulsoul = 360;
	//天贶の英魂
	public const int A175soulsoul = 361;
	//俊晨の英魂
	public const int A176soulsoul = 362;
	//立诚の英魂
	public const int A177soulsoul = 363;
	//乾亨の英魂
	public const int A178soulsoul = 364;
	//圣书の英魂
	public const int A179soulsoul = 365;
	//思源の英魂
	public const int A180soulsoul = 366;
	//晔华の英魂
	public const int A181soulsoul = 367;
	//弘化の英魂
	public const int A182soulsoul = 368;
	//弘义の英魂
	public const int A183soulsoul = 369;
	//启明の英魂
	public const int A184soulsoul = 370;
	//颢然の英魂
	public const int A185soulsoul = 371;
	//乾德の英魂
	public const int A186soulsoul = 372;
	//勤正の英魂
	public const int A187soulsoul = 373;
	//德航の英魂
	public const int A188soulsoul = 374;
	//华英の英魂
	public const int A189soulsoul = 375;
	//尚雷の英魂
	public const int A190soulsoul = 376;
	//士安の英魂
	public const int A191soulsoul = 377;
	//昂然の英魂
	public const int A192soulsoul = 378;
	//温旭の英魂
	public const int A193soulsoul = 379;
	//申屠の英魂
	public const int A194soulsoul = 380;
	//尚志の英魂
	public const int A195soulsoul = 381;
	//淳雅の英魂
	public const int A196soulsoul = 382;
	//清沅の英魂
	public const int A197soulsoul = 383;
	//源辉の英魂
	public const int A198soulsoul = 384;
	//俊睿の英魂
	public const int A199soulsoul = 385;
	//祢杰の英魂
	public const int A200soulsoul = 386;
	//建业の英魂
	public const int A201soulsoul = 387;
	//健柏の英魂
	public const int A202soulsoul = 388;
	//宏博の英魂
	public const int A203soulsoul = 389;
	//乘风の英魂
	public const int A204soulsoul = 390;
	//弘文の英魂
	public const int A205soulsoul = 391;
	//令狐の英魂
	public const int A206soulsoul = 392;
	//瑞文の英魂
	public const int A207soulsoul = 393;
	//崇嗣の英魂
	public const int A208soulsoul = 394;
	//清翼の英魂
	public const int A209soulsoul = 395;
	//承运の英魂
	public const int A210soulsoul = 396;
	//是谁の英魂
	public const int A211soulsoul = 397;
	//明辉の英魂
	public const int A212soulsoul = 398;
	//井玉の英魂
	public const int A213soulsoul = 399;
	//德贵の英魂
	public const int A214soulsoul = 400;
	//君饶の英魂
	public const int A215soulsoul = 401;
	//文安の英魂
	public const int A216soulsoul = 402;
	//弘世の英魂
	public const int A217soulsoul = 403;
	//康柏の英魂
	public const int A218soulsoul = 404;
	//靖源の英魂
	public const int A219soulsoul = 405;
	//富盛の英魂
	public const int A220soulsoul = 406;
	//德容の英魂
	public const int A221soulsoul = 407;
	//思颖の英魂
	public const int A222soulsoul = 408;
	//承志の英魂
	public const int A223soulsoul = 409;
	//雨乐の英魂
	public const int A224soulsoul = 410;
	//雅爱の英魂
	public const int A225soulsoul = 411;
	//昂侨の英魂
	public const int A226soulsoul = 412;
	//翰明の英魂
	public const int A227soulsoul = 413;
	//东桐の英魂
	public const int A228soulsoul = 414;
	//乙哲の英魂
	public const int A229soulsoul = 415;
	//东瀚の英魂
	public const int A230soulsoul = 416;
	//世材の英魂
	public const int A231soulsoul = 417;
	//宏印の英魂
	public const int A232soulsoul = 418;
	//呼延の英魂
	public const int A233soulsoul = 419;
	//宁康の英魂
	public const int A234soulsoul = 420;
	//思远の英魂
	public const int A235soulsoul = 421;
	//更博の英魂
	public const int A236soulsoul = 422;
	//闵鑫の英魂
	public const int A237soulsoul = 423;
	//鸿昌の英魂
	public const int A238soulsoul = 424;
	//瑞雪の英魂
	public const int A239soulsoul = 425;
	//泽宇の英魂
	public const int A240soulsoul = 426;
	//聪健の英魂
	public const int A241soulsoul = 427;
	//俊楚の英魂
	public const int A242soulsoul = 428;
	//嘉悦の英魂
	public const int A243soulsoul = 429;
	//康顺の英魂
	public const int A244soulsoul = 430;
	//单于の英魂
	public const int A245soulsoul = 431;
	//宇良の英魂
	public const int A246soulsoul = 432;
	//文济の英魂
	public const int A247soulsoul = 433;
	//学行の英魂
	public const int A248soulsoul = 434;
	//乌雅の英魂
	public const int A249soulsoul = 435;
	//宇默の英魂
	public const int A250soulsoul = 436;
	//凌硕の英魂
	public const int A251soulsoul = 437;
	//子父の英魂
	public const int A252soulsoul = 438;
	//东帝の英魂
	public const int A253soulsoul = 439;
	//海涛の英魂
	public const int A254soulsoul = 440;
	//昆昊の英魂
	public const int A255soulsoul = 441;
	//子威の英魂
	public const int A256soulsoul = 442;
	//艾丰の英魂
	public const int A257soulsoul = 443;
	//昂熙の英魂
	public const int A258soulsoul = 444;
	//宏德の英魂
	public const int A259soulsoul = 445;
	//尉杰の英魂
	public const int A260soulsoul = 446;
	//波暹の英魂
	public const int A261soulsoul = 447;
	//弓壮の英魂
	public const int A262soulsoul = 448;
	//恒熙の英魂
	public const int A263soulsoul = 449;
	//峻熙の英魂
	public const int A264soulsoul = 450;
	//里光の英魂
	public const int A265soulsoul = 451;
	//仕雅の英魂
	public const int A266soulsoul = 452;
	//尉敬の英魂
	public const int A267soulsoul = 453;
	//嫣姿の英魂
	public const int A268soulsoul = 454;
	//姗琦の英魂
	public const int A269soulsoul = 455;
	//曼聆の英魂
	public const int A270soulsoul = 456;
	//安萱の英魂
	public const int A271soulsoul = 457;
	//嫣熙の英魂
	public const int A272soulsoul = 458;
	//梓怡の英魂
	public const int A273soulsoul = 459;
	//嘉怡の英魂
	public const int A274soulsoul = 460;
	//映芝の英魂
	public const int A275soulsoul = 461;
	//逸婷の英魂
	public const int A276soulsoul = 462;
	//珍逸の英魂
	public const int A277soulsoul = 463;
	//以彤の英魂
	public const int A278soulsoul = 464;
	//宛瑜の英魂
	public const int A279soulsoul = 465;
	//甜婉の英魂
	public const int A280soulsoul = 466;
	//琦琳の英魂
	public const int A281soulsoul = 467;
	//琪媛の英魂
	public const int A282soulsoul = 468;
	//玥婷の英魂
	public const int A283soulsoul = 469;
	//双珍の英魂
	public const int A284soulsoul = 470;
	//妙晗の英魂
	public const int A285soulsoul = 471;
	//璎珞の英魂
	public const int A286soulsoul = 472;
	//佳欣の英魂
	public const int A287soulsoul = 473;
	//若宸の英魂
	public const int A288soulsoul = 474;
	//语烨の英魂
	public const int A289soulsoul = 475;
	//初一の英魂
	public const int A290soulsoul = 476;
	//璐琦の英魂
	public const int A291soulsoul = 477;
	//悦莹の英魂
	public const int A292soulsoul = 478;
	//颖宁の英魂
	public const int A293soulsoul = 479;
	//璐璐の英魂
	public const int A294soulsoul = 480;
	//舒绮の英魂
	public const int A295soulsoul = 481;
	//莉美の英魂
	public const int A296soulsoul = 482;
	//彤彤の英魂
	public const int A297soulsoul = 483;
	//妍青の英魂
	public const int A298soulsoul = 484;
	//明琴の英魂
	public const int A299soulsoul = 485;
	//青亦の英魂
	public const int A300soulsoul = 486;
	//婧涵の英魂
	public const int A301soulsoul = 487;
	//言诺の英魂
	public const int A302soulsoul = 488;
	//慕白の英魂
	public const int A303soulsoul = 489;
	//蓓蕾の英魂
	public const int A304soulsoul = 490;
	//贞静の英魂
	public const int A305soulsoul = 491;
	//鹤绵の英魂
	public const int A306soulsoul = 492;
	//若瑜の英魂
	public const int A307soulsoul = 493;
	//鹏飞の英魂
	public const int A308soulsoul = 494;
	//锦辉の英魂
	public const int A309soulsoul = 495;
	//盛辉の英魂
	public const int A310soulsoul = 496;
	//锦程の英魂
	public const int A311soulsoul = 497;
	//擎宇の英魂
	public const int A312soulsoul = 498;
	//昂雄の英魂
	public const int A313soulsoul = 499;
	//迁越の英魂
	public const int A314soulsoul = 500;
	//志恒の英魂
	public const int A315soulsoul = 501;
	//卿云の英魂
	public const int A316soulsoul = 502;
	//胜蒙の英魂
	public const int A317soulsoul = 503;
	//和玉の英魂
	public const int A318soulsoul = 504;
	//英达の英魂
	public const int A319soulsoul = 505;
	//和安の英魂
	public const int A320soulsoul = 506;
	//井竹の英魂
	public const int A321soulsoul = 507;
	//修远の英魂
	public const int A322soulsoul = 508;
	//景刚の英魂
	public const int A323soulsoul = 509;
	//玦纬の英魂
	public const int A324soulsoul = 510;
	//吟逄の英魂
	public const int A325soulsoul = 511;
	//怡乔の英魂
	public const int A326soulsoul = 512;
	//景淳の英魂
	public const int A327soulsoul = 513;
	//勇表の英魂
	public const int A328soulsoul = 514;
	//东风の英魂
	public const int A329soulsoul = 515;
	//问玉の英魂
	public const int A330soulsoul = 516;
	//展鹏の英魂
	public const int A331soulsoul = 517;
	//耀杰の英魂
	public const int A332soulsoul = 518;
	//觐和の英魂
	public const int A333soulsoul = 519;
	//和燕の英魂
	public const int A334soulsoul = 520;
	//广钧の英魂
	public const int A335soulsoul = 521;
	//辙俊の英魂
	public const int A336soulsoul = 522;
	//睿策の英魂
	public const int A337soulsoul = 523;
	//环鼕の英魂
	public const int A338soulsoul = 524;
	//俊江の英魂
	public const int A339soulsoul = 525;
	//钧俊の英魂
	public const int A340soulsoul = 526;
	//嘉庆の英魂
	public const int A341soulsoul = 527;
	//旭暖の英魂
	public const int A342soulsoul = 528;
	//箑驰の英魂
	public const int A343soulsoul = 529;
	//允恭の英魂
	public const int A344soulsoul = 530;
	//睿起の英魂
	public const int A345soulsoul = 531;
	//术祎の英魂
	public const int A346soulsoul = 532;
	//纯芈の英魂
	public const int A347soulsoul = 533;
	//卫绾の英魂
	public const int A348soulsoul = 534;
	//秋荷の英魂
	public const int A349soulsoul = 535;
	//尚秋の英魂
	public const int A350soulsoul = 536;
	//银月の英魂
	public const int A351soulsoul = 537;
	//梦岚の英魂
	public const int A352soulsoul = 538;
	//星辰の英魂
	public const int A353soulsoul = 539;
	//紫菱の英魂
	public const int A354soulsoul = 540;
	public Static_Thing(){
	}
}

public class Static_ThingType {
	//装备
	public const int zhaungBeiWuPin = 1;
	//英魂
	public const int xiaHun = 2;
	//消耗品
	public const int xiaohaopin = 3;
	//精修丹
	public const int jingxiudan = 4;
	//宠物材料
	public const int chongmaicailiao = 5;
	//碎片
	public const int suipian = 6;
}
