-- Class lists and assessment tallies.
create table ban (bno integer primary key, bname text, bmw text, binout text);
create table bans (bno integer primary key, bname text, bmw text, binout text);
create table seat (bno number);
create table nuga (jj text, md text, summ text, s1 text, s2 text, s3 text, s4 text, s5 text, s6 text, s7 text, s8 text, s9 text, s10 text, s11 text, s12 text, s13 text, s14 text, s15 text, s16 text, s17 text, s18 text, s19 text, s20 text, s21 text, s22 text, s23 text, s24 text, s25 text, s26 text, s27 text, s28 text, s29 text, s30 text, s31 text, s32 text, s33 text, s34 text, s35 text, s36 text, s37 text, s38 text, s39 text, s40 text);
-- The class of 3-1: five students (bmw: 1 boy, 2 girl; binout 0 in class).
insert into ban (bno, bname, bmw, binout) values (1, '김민준', '1', '0');
insert into ban (bno, bname, bmw, binout) values (2, '이서연', '2', '0');
insert into ban (bno, bname, bmw, binout) values (3, '박지호', '1', '0');
insert into ban (bno, bname, bmw, binout) values (4, '최하은', '2', '0');
insert into ban (bno, bname, bmw, binout) values (5, '정우진', '1', '0');
insert into bans (bno, bname, bmw, binout) values (1, '김민준', '1', '0');
insert into bans (bno, bname, bmw, binout) values (2, '이서연', '2', '0');
insert into bans (bno, bname, bmw, binout) values (3, '박지호', '1', '0');
insert into bans (bno, bname, bmw, binout) values (4, '최하은', '2', '0');
insert into bans (bno, bname, bmw, binout) values (5, '정우진', '1', '0');
