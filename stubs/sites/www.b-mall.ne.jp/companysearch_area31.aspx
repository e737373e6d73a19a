<tr id="ctl04_TodouhukenRow"><td><strong>’¹ŽæŒ§</strong><ul></ul></td></tr>
