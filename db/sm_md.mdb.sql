-- School calendar of the 2026 school year (3.1.2026 to 2.28.2027), events and shortened days.
create table sm_md (mdno number, amd text, ay text, atweek text, bcolor text, toolnaeyoung text);
create table sm_md_haksa (mdno number, amd text, ay text, atweek text, bcolor text, toolnaeyoung text);
create table huhangsa (sno integer primary key, huno number, huweek text, shmd text, nayoung text, huha text, husubj text, huchasi text, huyear text, y1 text, y2 text, y3 text, y4 text, y5 text, y6 text, yuil text, banh text, spi text, spt text);
create table hangsasubj (sno integer primary key, ahmd text, ahchasi text, ahsubj text, ahsubjcon text, ahname text, huchasi text, huyear text, ano number, mdno number, y1 text, y2 text, y3 text, y4 text, y5 text, y6 text, sp_t text, spi text, spt text, sp2 text, sp3 text, ayoung text, w_nae text, exx text);
create table hangsasubj_j (sno integer primary key, ahmd text, ahchasi text, ahsubj text, ahsubjcon text, ahname text, huchasi text, huyear text, ano number, mdno number, y1 text, y2 text, y3 text, y4 text, y5 text, y6 text, sp_t text, spi text, spt text, sp1 text, sp2 text, sp3 text, sdan text, ayoung text, w_nae text, exx text);
create table basesmmd (baseno number, abase text, basemd text, abasename text);
create table dan (sno integer primary key, mdno number, md text, mdlong text, chasi text, y0 text, y1 text, y2 text, y3 text, y4 text, y5 text, y6 text, bd text, bd1 text, bd2 text, bd3 text, bd4 text, bd5 text, bd6 text);
create table dan2 (sno integer primary key, mdno number, md text, mdlong text, chasi text, y0 text, y1 text, y2 text, y3 text, y4 text, y5 text, y6 text, bd text, bd1 text, bd2 text, bd3 text, bd4 text, bd5 text, bd6 text);
create table banh (sno integer primary key, ayear text, mdno number, ban text, mmdd text, chasi text, hname text, yuil text, sp1 text);
create table bokgi (bno number, bmd text, bnae text, bogicol text);
create table yuiltime (ayear text, hakgi text, y1 text, y2 text, y3 text, y4 text, y5 text, y6 text);
create table ypone (pm text, pw number, pd text);
create table yptwo (pm text, pw number, pd text);
create table hangsasun (sunmd text, sunchasi text, y1 text, y2 text, y3 text, y4 text, y5 text, y6 text);
create table time_table (a0 text, a1 text, a2 text, a3 text, a4 text, a5 text, a6 text, a7 text, a8 text, a9 text, b0 text, b1 text, b2 text, b3 text, b4 text, b5 text, b6 text, b7 text, b8 text, b9 text, c0 text, c1 text, c2 text, c3 text, c4 text, c5 text, c6 text, c7 text, c8 text, c9 text, d0 text, d1 text, d2 text, d3 text, d4 text, d5 text, d6 text, d7 text, d8 text, d9 text, e0 text, e1 text, e2 text, e3 text, e4 text, e5 text, e6 text, e7 text, e8 text, e9 text, f0 text, f1 text, f2 text, f3 text, f4 text, f5 text, f6 text, f7 text, f8 text, f9 text, u1 text, st2 text, stw text);
insert into basesmmd (baseno, abase, basemd, abasename) values (2, '1', '3.2', '시업식');
insert into basesmmd (baseno, abase, basemd, abasename) values (2, '8', '3.2', '입학식');
insert into basesmmd (baseno, abase, basemd, abasename) values (144, '2', '7.22', '여름방학');
insert into basesmmd (baseno, abase, basemd, abasename) values (176, '3', '8.23', '여름방학 끝');
insert into basesmmd (baseno, abase, basemd, abasename) values (177, '4', '8.24', '2학기 개학');
insert into basesmmd (baseno, abase, basemd, abasename) values (312, '5', '1.6', '겨울방학');
insert into basesmmd (baseno, abase, basemd, abasename) values (365, '6', '2.28', '겨울방학 끝');
insert into basesmmd (baseno, abase, basemd, abasename) values (311, '7', '1.5', '종업식');
insert into basesmmd (baseno, abase, basemd, abasename) values (311, '9', '1.5', '졸업식');
-- Every day, in weeks from Sunday to Saturday: weekday school days '1', weekends '0', summer/winter vacation '12'/'13', key dates by their code.
with recursive s(n) as (select 0 union all select n + 1 from s where n < 364),
 d(n, day) as (select n, date('2026-03-01', '+' || n || ' days') from s)
insert into sm_md (mdno, amd, ay, atweek, bcolor, toolnaeyoung)
 select n + 1, cast(strftime('%m', day) as integer) || '.' || cast(strftime('%d', day) as integer), substr('일월화수목금토', strftime('%w', day) + 1, 1), n / 7 + 1,
 case when n + 1 in (2) then '14' when n + 1 = 177 then '22' when n + 1 = 311 then '20'
 when n + 1 > 144 and n + 1 < 176 then '12' when n + 1 > 312 and n + 1 < 365 then '13'
 when strftime('%w', day) in ('0', '6') then '0' else '1' end, '' from d;
insert into sm_md_haksa select * from sm_md;
-- The school calendar's days as 019's print reads them.
create table sm_mdm (mdno number, amd text, ay text, atweek text, bcolor text);
insert into sm_mdm select mdno, amd, ay, atweek, bcolor from sm_md;
-- Weeks of each term with their first and last dates (ypone up to the break, yptwo after it to week 52), as 001's ypmakeone lays them out.
insert into ypone (pm, pw, pd) select substr(f.amd, 1, instr(f.amd, '.') - 1), w, f.amd || '~' || l.amd from
 (select cast(atweek as integer) w, min(mdno) a, max(mdno) b from sm_md where mdno < 177 and cast(atweek as integer) <= 25 group by atweek) join sm_md f on f.mdno = a join sm_md l on l.mdno = b;
insert into yptwo (pm, pw, pd) select substr(f.amd, 1, instr(f.amd, '.') - 1), w, f.amd || '~' || l.amd from
 (select cast(atweek as integer) w, min(mdno) a, max(mdno) b from sm_md where mdno >= 177 and cast(atweek as integer) between 26 and 52 group by atweek) join sm_md f on f.mdno = a join sm_md l on l.mdno = b;
-- bokgi: a row per day, weekdays '1' and weekends '0'.
insert into bokgi (bno, bmd, bnae, bogicol) select mdno, amd, '', case when ay in ('토', '일') then '0' else '1' end from sm_md;
